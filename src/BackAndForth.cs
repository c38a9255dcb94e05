/*
 * Moves the object back and forth by flipping the sign of a SliderJoint2D motor's speed whenever
 * its x or y position reaches either end of the joint limits, measured from the connected anchor.
 */
using UnityEngine;

public class BackAndForth : MonoBehaviour {
    public enum Directions { horizontal, vertical };

    public Directions Direction;
    SliderJoint2D sj;
    public float speed = 1.0f;
    // Start is called before the first frame update

    // Use this for initialization
    void Start() {
        // FixedUpdate reads sj, so a SliderJoint2D must be on this object.
        sj = GetComponent<SliderJoint2D>();
    }

    void FixedUpdate() {
        if (Direction == Directions.vertical) {
            if (transform.position.y <= sj.connectedAnchor.y + sj.limits.min) {
                // JointMotor2D is a struct, so the motor is copied, edited and assigned back.
                JointMotor2D newJM = sj.motor;
                newJM.motorSpeed = -speed;
                sj.motor = newJM;
            }
            if (transform.position.y >= sj.connectedAnchor.y + sj.limits.max) {
                JointMotor2D newJM = sj.motor;
                newJM.motorSpeed = speed;
                sj.motor = newJM;
            }
        }
        else {
            // Horizontal checks fire 0.1 units inside each limit: with anchor x 0 and min -2, the
            // flip happens at x <= -1.9.
            if (transform.position.x <= (sj.connectedAnchor.x + sj.limits.min) + 0.1f) {
                JointMotor2D newJM = sj.motor;
                newJM.motorSpeed = -speed;
                sj.motor = newJM;
            }
            if (transform.position.x >= (sj.connectedAnchor.x + sj.limits.max) - 0.1f) {
                JointMotor2D newJM = sj.motor;
                newJM.motorSpeed = speed;
                sj.motor = newJM;
            }
        }
    }
}
