/*
 * Draws the lightning as a two-point line between the two transforms. It uses sorting order 2,
 * with the first end at z -1 and the second at z 0.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
[System.Serializable]
public class LightningLine : MonoBehaviour
{
    public Transform lightningPoint1, lightningPoint2;
    Vector3 lightningPoint1Pos, lightningPoint2Pos;
    void Start()
    {
        gameObject.GetComponent<LineRenderer>().sortingOrder = 2;
        ((LineRenderer)gameObject.GetComponent(typeof(LineRenderer))).SetPosition(0, new Vector3(lightningPoint1.position.x, lightningPoint1.position.y, -1));
        ((LineRenderer)gameObject.GetComponent(typeof(LineRenderer))).SetPosition(1, new Vector3(lightningPoint2.position.x, lightningPoint2.position.y, 0));
    }
    void Main()
    {

    }
}
