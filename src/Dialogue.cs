/*
 * Serializable data for one conversation: a speaker name and the sentences shown in order.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue 
{
    public string name;

    [TextArea(3 , 10)]
    public string [] sentenses;
}
