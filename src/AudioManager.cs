using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// One instance kept across scene loads, like GameManager.
    /// </summary>
    public static AudioManager Instance = null;

    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private AudioClip shoot;
    [SerializeField]
    private AudioClip hit;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void PlayShoot()
    {
        audioSource.PlayOneShot(shoot);
    }

    public void PlayHit()
    {
        audioSource.PlayOneShot(hit);
    }
}
