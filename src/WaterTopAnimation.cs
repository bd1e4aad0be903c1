using UnityEngine;

public class WaterTopAnimation : MonoBehaviour
{

    public Vector3 startPos;
    public float endX;
    public float moveSpeed;
    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Scrolls right at moveSpeed units per second and snaps back to its Start world position
        // once local x reaches endX.
        transform.position = transform.position+new Vector3(moveSpeed * Time.deltaTime, 0, 0);

        if (transform.localPosition.x >= endX)
        {
            transform.position = startPos;
        }
    }
}
