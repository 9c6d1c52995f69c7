// Stand-in for the third-party trail script that sits on objects tagged TractorJaw. Cultivate
// reaches it by SendMessage: NewTrail starts a new mark, EndTrail ends it. Nothing is drawn.
using UnityEngine;

public class TrailEmitter : MonoBehaviour
{
    public bool Active;
    public int Trails;

    public void NewTrail()
    {
        Active = true;
        Trails++;
    }

    public void EndTrail()
    {
        Active = false;
    }
}
