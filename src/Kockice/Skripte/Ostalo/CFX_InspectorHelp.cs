/*
 * Holds editor help text with a lock flag that a context menu item clears.
 */
using UnityEngine;

public class CFX_InspectorHelp : MonoBehaviour
{
    public bool Locked;
    public string Title;
    public string HelpText;
    public int MsgType;

    [ContextMenu("Unlock editing")]
    void Unlock ()
    {
        Locked = false;
    }
}
