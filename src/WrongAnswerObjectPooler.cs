using UnityEngine;

/// <summary>
/// The wrong-answer markers of the scene, tagged "WrongAnswer"; a miss takes one that is not in use.
/// </summary>
public class WrongAnswerObjectPooler : MonoBehaviour
{
    public static WrongAnswerObjectPooler instance;

    public GameObject[] pooledObjects;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// An inactive marker, or null when all are in use.
    /// </summary>
    public GameObject GetPooledObject()
    {
        foreach (GameObject pooled in pooledObjects)
        {
            if (!pooled.activeInHierarchy)
            {
                return pooled;
            }
        }
        return null;
    }
}
