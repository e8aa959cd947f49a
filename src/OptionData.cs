using UnityEngine;

/// <summary>
/// Integer tag for list items; ID -99 marks templates that the close methods keep.
/// </summary>
public class OptionData : MonoBehaviour
{
    public int ID;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
