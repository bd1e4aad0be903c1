/*
 * Shakes a camera by jittering its local position around the position recorded when the component
 * was enabled, for as long as shakeDuration stays positive. Other scripts start or stop a shake by
 * writing shakeDuration, either on the component or through the static _instance.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1f;

    public static CameraShake _instance;

    public Transform camTransform;
    public float shakeDuration;

    private Vector3 originalPos;

    void Awake()
    {
        _instance = this;

        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }


    void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // decreaseFactor scales the countdown, so a 1-second shake with a factor of 2 ends
            // after about 0.5 seconds.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }

}
