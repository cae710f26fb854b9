using UnityEngine;

/// <summary>
/// The hint markers of the scene, tagged "Hint"; a hint takes one that is not in use.
/// </summary>
public class HintObjectPooler : MonoBehaviour
{
    public static HintObjectPooler instance;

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
