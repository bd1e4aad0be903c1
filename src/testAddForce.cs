/*
 * Moves this object in a circle around the box transform's position. StartRotating places the
 * object at the first child of PlatformBallGame and puts the box at a fixed offset. It then
 * derives the angle and radius from the two positions, and Update advances the angle each frame. A
 * collision with a ball-game tag stops the orbit and calls RecalculateCenter, which does the
 * following: moves the centre to a new offset from the current position, caps RotateSpeed,
 * recomputes the angle and radius, and restarts the orbit.
 */
using UnityEngine;

public class testAddForce : MonoBehaviour
{
    public float forceX;
    public float forceY;
    public float RotateSpeed = 0.8f;
    public float Radius = 0.1f;

    /// <summary>
    /// Update re-reads the centre from box every frame, so moving box drags the whole orbit with
    /// it.
    /// </summary>
    public Vector2 _centre;
    /// <summary>
    /// The angle is in radians from the centre to the object. It grows by RotateSpeed per second,
    /// so a positive speed turns counterclockwise with y up.
    /// </summary>
    private float _angle;

    private bool shouldMoveClockwise;
    public bool rotationActivated;

    public Transform box;

    public bool recalculateAngle;
    public float diffX;
    public float diffY;
    public GameObject platform;
    /// <summary>
    /// Derives the angle and radius from the scene positions. Rebuilding the position from them
    /// puts the object where it already was, so the orbit starts without a jump.
    /// </summary>
    void Start()
    {
        _centre = box.position;
        _angle = Mathf.Atan2(transform.position.y - _centre.y, transform.position.x - _centre.x);

        Radius = Vector2.Distance(transform.position, _centre);
        transform.position = _centre + new Vector2(Mathf.Cos(_angle), Mathf.Sin(_angle)) * Radius;
    }

    private bool startRotating;
    
    public void StartRotating(Vector3 startPos)
    {
        // GameObject.Find returns null when no active object has this name, and the next line
        // would then throw.
        platform = GameObject.Find("PlatformBallGame");

        transform.position= platform.transform.GetChild(0).transform.position;

        diffX = 0.4780002f;
        diffY = 0.243f;
        // Puts the centre diffX to the right and diffY above. An object at (0,0) gives a centre of
        // (0.478, 0.243), a radius of about 0.536 and an angle of about -2.67 rad.
        box.position = new Vector2(transform.position.x + diffX, transform.position.y + diffY);
        _centre = box.position;
        _angle = Mathf.Atan2(transform.position.y - _centre.y, transform.position.x - _centre.x);
        Debug.Log("Amg:"+ _angle);

        Radius = Vector2.Distance(transform.position, _centre);
        transform.position = _centre + new Vector2(Mathf.Cos(_angle), Mathf.Sin(_angle)) * Radius;

        // Set last, so that Update begins orbiting only after the centre, angle and radius agree.
        startRotating = true;
    }
    void test()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (!startRotating)
            return;
        _centre = box.position;
        MoveInCircle();
    }

    /// <summary>
    /// Chooses a new centre offset from the object's current position based on type, then
    /// recomputes the angle and radius the same way StartRotating does, so the orbit continues from
    /// where the object stands. Any other type string just recomputes from the box's current
    /// position.
    /// </summary>
    private void RecalculateCenter(Vector2 pos, string type)
    {
        if (type == "down")
        {
            if (RotateSpeed > 5)
                RotateSpeed = 5;

            // Mirror of the starting offset: the centre goes diffX to the left and diffY below.
            box.position = new Vector2(transform.position.x - diffX, transform.position.y - diffY);
        }
        if (type == "left")
        {
            
            if (RotateSpeed > 5)
                RotateSpeed = 5;

            // Atan2 of sin and cos wraps _angle into -π..π. Below 1.6, just over π/2, the centre
            // goes diffY left and diffX up; otherwise it goes diffX right and diffY up.
            if (Mathf.Atan2(Mathf.Sin(_angle), Mathf.Cos(_angle)) < 1.6)
            {
                box.position = new Vector2(transform.position.x - diffY, transform.position.y + diffX);
            }
            else
            {
                print("Asadasd");
                box.position = new Vector2(transform.position.x + diffX, transform.position.y + diffY);
            }
            
        }
        if (type == "up")
        {
            // Each "up" shrinks diffX by 0.3, but never below 0.4, so 0.478 becomes 0.178 and is
            // raised to 0.4. The new diffX persists into later "down" and "left" cases. This case
            // allows a speed of up to 8.
            diffX = diffX - 0.3f;
            if (RotateSpeed > 8)
            {
                RotateSpeed = 8;
            }
            if (diffX < 0.4)
            {
                diffX = 0.4f;
            }

            box.position = platform.transform.position;
            box.position = new Vector2(transform.position.x + diffX, transform.position.y + diffY);

        }

        if (type == "up2")
        {

            if (RotateSpeed > 5)
                RotateSpeed = 5;

            // Restores the horizontal offset that "up" may have shrunk.
            diffX = 0.4780002f;

            box.position = platform.transform.position;
            box.position = new Vector2(transform.position.x + diffX, transform.position.y + diffY);

        }

        if (type == "right")
        {

            if (RotateSpeed > 5)
                RotateSpeed = 5;
            diffX = 0.4780002f;
            // The starting offset turned a quarter: the centre goes diffY to the right and diffX
            // below.
            box.position = new Vector2(transform.position.x + diffY, transform.position.y - diffX);
        }
        _centre = box.position;
        _angle = Mathf.Atan2(transform.position.y - _centre.y, transform.position.x - _centre.x);
        Debug.Log("Amg:" + _angle);

        Radius = Vector2.Distance(transform.position, _centre);
        transform.position = _centre + new Vector2(Mathf.Cos(_angle), Mathf.Sin(_angle)) * Radius;

        // Resumes the orbit that OnCollisionEnter2D stopped before calling here.
        startRotating = true;

        
        
    }
    
    public void MoveInCircle()
    {
        // At a speed of 5, a 0.02 s frame adds 0.1 rad while the radius stays fixed.
        _angle += RotateSpeed * Time.deltaTime;

        var offset = new Vector2(Mathf.Cos(_angle), Mathf.Sin(_angle)) * Radius;
        transform.position = _centre + offset;
    }

    public void CalculateNewSemiCircle()
    {

    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Recentres with "up2" and also sets startRotating to true, so this trigger can start the
        // orbit.
        if (collision.gameObject.tag == "RedLaser")
        {
            RecalculateCenter(collision.transform.position, "up2");
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!startRotating)
            return;
        // Only the first collision while orbiting counts. The orbit stops here and resumes only if
        // one of the tags below recentres it, so an untagged hit leaves the object still.
        startRotating = false;
        foreach (ContactPoint2D hit in collision.contacts)
        {
            Debug.DrawRay(hit.point, hit.normal, Color.red, 2f);
        }
        Debug.Log("angle:" + Vector2.Angle(collision.contacts[0].point, collision.contacts[0].normal));

        Debug.Log("position:" + collision.transform.position);

        Debug.Log("Changed center");
        if (collision.gameObject.tag == "BallGameDownTrigger")
        {
            RecalculateCenter(collision.transform.position, "down");
            // Down triggers are destroyed so they fire once; the other trigger kinds stay in place
            // and can fire again.
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.tag == "BallGameLeftTrigger")
        {
            RecalculateCenter(collision.transform.position, "left");
        }
        if (collision.gameObject.tag == "BallGameUpTrigger")
        {
            RecalculateCenter(collision.transform.position, "up");

        }
        if (collision.gameObject.tag == "BallGameRightTrigger")
        {
            RecalculateCenter(collision.transform.position, "right");

        }
    }
}
