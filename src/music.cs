/*
 * Keeps its GameObject alive across scene loads while AudioBegin is false.
 */
using UnityEngine;

[System.Serializable]
public class music : MonoBehaviour
{
    static public bool AudioBegin = false;
    void Awake()
    {
        if (!AudioBegin)
            DontDestroyOnLoad(gameObject);
    }

    void Main()
    {

    }
}
