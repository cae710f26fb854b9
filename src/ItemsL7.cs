/*
 * Inspector group for four item slots, each an Image, a Text and an animation holder, paired by
 * the number in their names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ItemsL7
{
    public Image item1;
    public Image item2;
    public Image item3;
    public Image item4;

    public Text item1text;
    public Text item2text;
    public Text item3text;
    public Text item4text;

    public GameObject item1AnimHolder;
    public GameObject item2AnimHolder;
    public GameObject item3AnimHolder;
    public GameObject item4AnimHolder;
}
