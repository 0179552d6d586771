/*
 * Snaps an object once, at Start, to the left or right edge of the GUI camera's view, and also to
 * the top or bottom edge if asked. It picks a pixel point inset by margin and converts it to world
 * space at the object's own z. It copies the resulting x, and copies y only when exactly one
 * vertical flag is set.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class alignOnScreen : MonoBehaviour
{
    public Camera guiCam;

    public Vector3 alignedPos;

    public float margin;

    public bool alignToRight;

    public bool alignToBottom;

    public bool alignToTop;

    private float x;

    private float y;

    private float z;

    public alignOnScreen()
    {
        this.margin = 2;
    }

    public virtual void Start()
    {
        if (!this.guiCam)
        {
            // With no camera assigned, it falls back to a scene object named camera_GUI, which
            // must exist and have a Camera.
            this.guiCam = GameObject.Find("camera_GUI").GetComponent<Camera>();
        }
        if (this.alignToBottom && !this.alignToTop)
        {
            this.y = this.margin;
        }
        else if (!this.alignToBottom && this.alignToTop)
        {
            this.y = this.guiCam.pixelHeight - this.margin;
        }
        else
        {
            // When both vertical flags or neither are set, y is only a placeholder, because the y
            // result is not applied below.
            this.y = this.transform.position.y;
        }
        if (this.alignToRight)
        {
            // For an 800-pixel-wide view with margin 2, x becomes 798.
            this.x = this.guiCam.pixelWidth - this.margin;
        }
        else
        {
            this.x = this.margin;
        }
        this.z = this.transform.position.z;
        // The z value is the distance in front of the camera at which the screen point is placed.
        this.alignedPos = this.guiCam.ScreenToWorldPoint(new Vector3(this.x, this.y, this.z));
        float alignedX = this.alignedPos.x;
        Vector3 position = this.transform.position;
        position.x = alignedX;
        this.transform.position = position;
        if (this.alignToBottom && !this.alignToTop)
        {
            float alignedBottomY = this.alignedPos.y;
            Vector3 bottomPosition = this.transform.position;
            bottomPosition.y = alignedBottomY;
            this.transform.position = bottomPosition;
        }
        if (!this.alignToBottom && this.alignToTop)
        {
            float alignedTopY = this.alignedPos.y;
            Vector3 topPosition = this.transform.position;
            topPosition.y = alignedTopY;
            this.transform.position = topPosition;
        }
    }
}
