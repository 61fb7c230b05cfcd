/*
 * Turns a drag into a launch of the ball. Start places StartPos at the pointer's world position.
 * While the button is held, this object sits on the ball, points from StartPos toward the pointer,
 * and stretches with the drag distance below 1.7. On release, the ball gets a force opposite to
 * the drag, scaled by the stretch, and this aim object is destroyed, so each instance fires once.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class LineController : MonoBehaviour
{
    GameObject player;
    Vector3 v_diff;
    float atan2;
    GameObject startPos;
    void Start()
    {
        player = GameObject.Find("Player");
        startPos = GameObject.Find("StartPos");
        // StartPos is set only here, so the drag is measured from where the pointer was when this
        // object started.
        startPos.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            v_diff = (Camera.main.ScreenToWorldPoint(Input.mousePosition) - startPos.transform.position);
            atan2 = Mathf.Atan2(v_diff.y, v_diff.x);
            // Atan2's radians, turned to degrees, point the line toward the pointer.
            startPos.transform.rotation = Quaternion.Euler(0f, 0f, atan2 * Mathf.Rad2Deg);
            gameObject.transform.position = player.transform.position;
            gameObject.transform.rotation = startPos.transform.rotation;
            // Beyond 1.7 the scale stops updating, so it keeps its last value below 1.7 rather
            // than being clamped to exactly 1.7.
            if (Vector2.Distance(startPos.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition)) < 1.7f)
            {
                gameObject.transform.localScale = new Vector3(Vector2.Distance(startPos.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition)), gameObject.transform.localScale.y, gameObject.transform.localScale.z);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (PlayerPrefs.GetInt("SoundBoolean")==0)
                player.GetComponent<AudioSource>().Play();
            ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).AddForce(new Vector2(-v_diff.x * gameObject.transform.localScale.x * 120, -v_diff.y * gameObject.transform.localScale.x * 120));
            // Destroy takes effect at the end of the frame: return so that a touch also reported as
            // the mouse does not push the ball a second time in the touch loop below.
            Destroy(gameObject);
            return;
        }
        int i = 0;
        Touch[] touches = Input.touches;
        while (i < touches.Length)
        {
            if (touches[i].phase == TouchPhase.Moved)
            {
                // Touch moves read Input.mousePosition, not the touch's own position.
                v_diff = (Camera.main.ScreenToWorldPoint(Input.mousePosition) - startPos.transform.position);
                atan2 = Mathf.Atan2(v_diff.y, v_diff.x);
                startPos.transform.rotation = Quaternion.Euler(0f, 0f, atan2 * Mathf.Rad2Deg);
                gameObject.transform.rotation = startPos.transform.rotation;
                if (Vector2.Distance(startPos.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition)) < 1.7f)
                {
                    gameObject.transform.localScale = new Vector3(Vector2.Distance(startPos.transform.position, Camera.main.ScreenToWorldPoint(Input.mousePosition)), gameObject.transform.localScale.y, gameObject.transform.localScale.z);
                }

            }
            if (touches[i].phase == TouchPhase.Ended)
            {
                ((Rigidbody2D)player.GetComponent(typeof(Rigidbody2D))).AddForce(new Vector2(-v_diff.x * gameObject.transform.localScale.x * 120, -v_diff.y * gameObject.transform.localScale.x * 120));
                Destroy(gameObject);

            }

            i++;
        }
    }
    void Main()
    {

    }
}
