/*
 * Snaps dragSp onto one of the points transforms. Start places it on the first point with no sound
 * or message. OnAreaClick moves it to the clicked object's point, plays dragSnd and notifies
 * parents with OnDragSlideChanged.
 */
using UnityEngine;

public class DragSlide : MonoBehaviour
{
    public Transform[] points;
    public GameObject dragSp;
    public AudioClip dragSnd;

    [HideInInspector]
    public int curIndex = -1;

    void Start()
    {
        MoveToIndex(0, true);
    }

    void OnAreaClick(GameObject gameObj)
    {
        // IndexOf gives -1 when the clicked object is not in points; MoveToIndex then stores -1
        // and moves nothing.
        int index = System.Array.IndexOf(points, gameObj.transform);
        MoveToIndex(index, false);
    }

    void MoveToIndex(int index, bool init)
    {
        // Choosing the current point again does nothing: no move, no sound, no message.
        if (curIndex == index) return;
        curIndex = index;
        if (index != -1)
        {
            Transform point = points[index];
            dragSp.transform.position = point.position;
            if (!init)
            {
                if (dragSnd != null)
                {
                    NGUITools.PlaySound(dragSnd);
                }
                SendMessageUpwards("OnDragSlideChanged", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
