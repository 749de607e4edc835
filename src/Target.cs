/*
 * Bobs the object in world Y toward 3 over 3 seconds, looping back and forth; Move restarts it and
 * Reset stops it.
 */
using UnityEngine;
using DG.Tweening;

public class Target : MonoBehaviour
{
    Tweener t;
	void Start ()
    {
	}


    public void Move()
    {
        if (t != null)
        {
            t.Kill(true);
        }
        t=transform.DOMoveY(3, 3)
            .SetLoops(-1, LoopType.Yoyo)
            .SetEase(Ease.Linear);
    }

    public void  Reset()
    {
        if (t!=null)
        {
            t.Kill(true);
        }
    }
}
