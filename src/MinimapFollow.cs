using UnityEngine;

[RequireComponent(typeof(Camera))]
public partial class MinimapFollow : MonoBehaviour
{
    public float smoothTime = .5f;

    public float minZoom = 40f;
    /// <summary>
    /// Smaller orthographic size means closer, so maxZoom is below minZoom.
    /// </summary>
    public float maxZoom = 10f;
    public float zoomLimiter = 50f;
    // the camera's distance from the players' centre
    public Vector3 offset;
    Vector3 velocity;

    Transform[] targets;
    Camera cam;
    public GameObject[] guys;

    void Start()
    {
        cam = GetComponent<Camera>();
    }
    //late updates are good for following 
    void LateUpdate()
    {
        // create a list (array) of gameobjects under player tag
        guys = GameObject.FindGameObjectsWithTag("Player");
        // create array of transform poistions
        targets = new Transform[guys.Length];
        //put all these poisitions into a for loop, as i is lower than the number of time (length of) all the gameobjects
        for (int i = 0; i < guys.Length; i++)
        {
            targets[i] = guys[i].transform;
        }
        
        // Without players, GetGreatestDistance and GetCenterPoint would index an empty array.
        if (targets.Length == 0)
        {
            return;
        }

        Move();
        Zoom();
    }

    void Zoom()
    {
        // The value is the squared bounds diagonal. A 3 by 4 spread gives 25, 25/50 = 0.5, so the
        // target is 25. Lerp clamps t, so any spread past 50 stays at 40.
        float newZoom = Mathf.Lerp(maxZoom, minZoom, GetGreatestDistance() / zoomLimiter);
        // Eases toward the target size each frame instead of jumping.
        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, newZoom, Time.deltaTime);
    }

    float GetGreatestDistance()
    {
        Bounds bounds = new Bounds(targets[0].position, Vector3.zero);
        for (int i = 0; i < targets.Length; i++)
        {
            bounds.Encapsulate(targets[i].position);
        }

        return bounds.size.sqrMagnitude;
    }

    void Move()
    {
        Vector3 centerPoint = GetCenterPoint();
        Vector3 newPosition = centerPoint + offset;
        transform.position = Vector3.SmoothDamp(transform.position, newPosition, ref velocity, smoothTime);
    }

    Vector3 GetCenterPoint()
    {
        // One player gives a zero-size bounds, so its position is the center.
        if (targets.Length == 1)
        {
            return targets[0].position;
        }

        Bounds bounds = new Bounds(targets[0].position, Vector3.zero);
        for (int i = 0; i < targets.Length; i++)
        {
            bounds.Encapsulate(targets[i].position);
        }

        return bounds.center;
    }
}
