/*
 * Spins a Rigidbody wheel around its local X axis with the up and down arrow keys and passes its
 * spin to a shader property for motion effects.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;

    static class Uniforms
    {
        /// <summary>
        /// The property ID is looked up once and reused every frame instead of the string.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    public Renderer motionVectorRenderer;

    Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Raises Unity's default limit so the spin can reach the range the shader value is scaled
        // for.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-1 * acceleration, 0, 0), ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1 * acceleration, 0, 0), ForceMode.Acceleration);
        }

        // Feed motion vector shaders with the angular velocity of the wheel
        var motionAmount = -m_Rigidbody.angularVelocity.x / 100;

        // motionAmount is -angularVelocity.x / 100; for example, x = -30 gives 0.3, which is
        // clamped to 0.25.
        if (motionVectorRenderer)
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -0.25f, 0.25f));
    }
}
