/*
 * Moves a bird in an endless back-and-forth loop through four random distinct grid points, and
 * turns it each frame to match the segment it just travelled. A static counter shared by all birds
 * lets at most two hold a flap sound slot at once. Each bird records whether it holds a slot, so
 * Die, OnDestroy or touching the Cube releases it exactly once. Die hands the bird to physics and
 * picks a sound by game mode.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
public class Bird : MonoBehaviour
{
    public Transform target;
    List<Vector3> points;
    private int index=0;
    DOTweenPath path;
    Vector3 pos;
    Tweener t;
    private List<Vector2> grid;
    public static int numFlapSound = 0;
    private bool flapSlot;
    void Start()
    {
        // Integer Random.Range excludes its maximum, so x is 3, 4 or 5 and y is -1, 0 or 1.
        transform.position = new Vector3(Random.Range(3, 6), Random.Range(-1, 2));
        grid = new List<Vector2>(25);
        for (int i = 0; i < 5; i++)
            for (int j = -2; j < 3; j++)
                grid.Add(new Vector2(i, j));
        points = new List<Vector3>(4);
        for (int i = 0; i < 4; i++)
        {
            // Removing each picked cell keeps the four path points distinct among the 25 cells,
            // which span x 0 to 4 and y -2 to 2.
            int rand = Random.Range(0, grid.Count);
            points.Add(grid[rand]);
            grid.RemoveAt(rand);
        }
        t=transform.DOPath(points.ToArray(), 3, PathType.CatmullRom,PathMode.Full3D)
             .SetLoops(-1, LoopType.Yoyo)
             .SetEase(Ease.Linear);

        pos = transform.position;

        t.OnUpdate(() =>
        {
            // This vector points from the new position back to the last one. Vector2.Angle is
            // unsigned, so the sign comes from dir.y: a move from (0,0) to (1,1) gives (-1,-1),
            // angle 135, negated to -135.
            Vector2 dir = pos - transform.position;
            float angle = Vector2.Angle(dir, Vector2.right);
            if (dir.y<0)
            {
                angle = -angle;
            }
    
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            pos = transform.position;
        });
        PlayBirdFlap();
    }

            
    
    public void Die()
    {
        // Lets gravity take over once the path tween is killed below.
        GetComponent<Rigidbody2D>().isKinematic = false;
        if (t != null)
        {
            t.Kill(true);
        }
        if (bowAndArrow.Instance.gameMode==GameManager.GameMode.RobinHood)
        {
            if (playerBird.isPlaying)
            {
                playerBird.Stop();
            }
        }
        else
        {
            PlayBirdCoin();

        }
        FreeFlapSlot();

    }

    // A bird destroyed before it dies, at the Cube or with its scene, frees its flap slot too.
    void OnDestroy()
    {
        FreeFlapSlot();
    }

    // Frees this bird's flap slot, if it took one, so another bird can play its flap.
    void FreeFlapSlot()
    {
        if (flapSlot)
        {
            flapSlot = false;
            numFlapSound--;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Cube")
        {
            if (transform.childCount>0)
            transform.GetChild(0).transform.SetParent(null);
            Destroy(gameObject);
            
        }
        
    }

    [SerializeField]
    AudioSource playerBird;
    [SerializeField]
    AudioClip birdCoin;
    [SerializeField]
    AudioClip birdFlap;
    [SerializeField]
    AudioClip birdDie;

    public void PlayBirdFlap()
    {
        if (numFlapSound<2)
        {
        numFlapSound++;
        flapSlot = true;

        playerBird.Play();
        }
    }

    public void PlayBirdCoin()
    {
        if (playerBird.isPlaying)
        {
            playerBird.Stop();
        }
        playerBird.PlayOneShot(birdCoin);
    }

    public void PlayBirdDie()
    {
        if (playerBird.isPlaying)
        {
            playerBird.Stop();
        }
        playerBird.PlayOneShot(birdDie);
    }
}
