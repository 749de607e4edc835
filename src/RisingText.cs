using UnityEngine;

// Rising text that fades out
[RequireComponent(typeof(TextMesh))]
public class RisingText : MonoBehaviour
{
   
    Vector3 crds_delta; // Position changes per second
    float alpha; // Transparency adjustment
    /// <summary>
    /// Alpha lost per second; duration 2 gives 0.5, so the text fades over two seconds.
    /// </summary>
    float life_loss; // 1/duration - property for fixate renew of the item 

    // Setup method
    public void setup(int points, float duration, float rise_speed)
    {
        this.GetComponent<TextMesh>().text = points.ToString();
        life_loss = (1.0f / duration);
        crds_delta = new Vector3(0, rise_speed, 0);
    }

    // Use this for initialization
    void Start()
    {
        this.transform.localPosition += new Vector3(-0.5f, 0, 0);
        alpha = 1.0f;
        cam= GameObject.Find("Main Camera").GetComponent<Camera>();
        // Backup options if we dont use Setup method
        if (life_loss == 0)
        {
            crds_delta = new Vector3(0, 1, 0);
            life_loss = 0.5f;
        }
        // Sorting order 100 draws the number above sprites with lower orders.
        GetComponent<MeshRenderer>().sortingOrder = 100;
    }
    public Color color = Color.white; // colour
    Camera cam;
    // Update is called once per frame
    void Update()
    {
        transform.Translate(crds_delta * Time.deltaTime);
        alpha = alpha - (Time.deltaTime * life_loss); // fixate renew
        GetComponent<Renderer>().material.color = new Color(color.r, color.g, color.b, alpha);
        
        if (alpha <= 0) Destroy(this.gameObject); // Destroying object after transparency are over
        // Matching the camera's rotation keeps the text facing the screen.
        transform.LookAt(cam.transform.position);
        transform.rotation = cam.transform.rotation;
    }
}
