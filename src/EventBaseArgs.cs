/*
 * Base event arguments: SendMessage calls EgoTool.UnitySendMessage with an empty payload, and does
 * nothing if either name is empty.
 */
using System;

public class EventBaseArgs : EventArgs
{
    public void SendMessage(string goName, string handleName)
    {
        if (string.IsNullOrEmpty(goName))
        {
            return;
        }
        if (string.IsNullOrEmpty(handleName))
        {
            return;
        }
        EgoTool.UnitySendMessage(goName, handleName, string.Empty);
    }
}
