// Stand-in for the PlayMaker add-on's PlayMakerFSM; not its code. It runs no state machine:
// it keeps the events it was sent.
using System.Collections.Generic;
using UnityEngine;

public class PlayMakerFSM : Component
{
    public readonly List<string> events = new List<string>();
    public void SendEvent(string fsmEvent) => events.Add(fsmEvent);
}
