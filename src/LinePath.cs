/*
 * Draws a three-point aiming line in a LineRenderer while the left mouse button is held, from a
 * launch origin to the first surface hit and then along its reflection. OnUpdateSetPath runs once
 * per frame. On the press frame it takes the origin from GameManager's ori_Pos, raised by offset.
 * On held frames it casts from the camera, then from the origin, then from the first hit, and
 * OnUpdata writes the points.
 */
using UnityEngine;

public class LinePath
{
    public LineRenderer lineRenderer;

    Vector3 pos3;
    Vector3 pos2;
    public Vector3 ori;
    Ray ray;
    RaycastHit hit;
    RaycastHit hitInfo, hitInfo2;
    void OnStart(int count)
    {
        lineRenderer.positionCount = count;
    }

    void OnUpdata(Vector3 pos, Vector3 pos2, Vector3 pos3)
    {
        OnStart(3);
        lineRenderer.SetPosition(0, pos);
        lineRenderer.SetPosition(1, pos2);
        lineRenderer.SetPosition(2, pos3);
    }

    public LinePath() { }
    public LinePath(LineRenderer line)
    {
        lineRenderer = line;
    }

    public void OnUpdateSetPath(float offset)
    {
        if (Input.GetMouseButtonDown(0))
        {
            ori = GameManager.Instance.ori_Pos.position;
            ori = new Vector3(ori.x, ori.y + offset, ori.z);
        }
        if (Input.GetMouseButton(0))
        {

            // Over UI the line is hidden and nothing else is updated for that frame.
            if (Util.IsMouseUI)
            {
                lineRenderer.gameObject.SetActive(false);
                return;
            }
            if (!GameManager.Instance.endOfTurn)
            {
                return;
            }

            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 1000f))
            {
                // The aim direction points from the origin to the cursor's world hit, with that
                // hit's y replaced by offset.
                if (Physics.Raycast(ori, new Vector3(hit.point.x, offset, hit.point.z) - ori, out hitInfo, 1000f))
                {
                    pos2 = hitInfo.point;
                    pos2 = new Vector3(pos2.x, pos2.y + offset, pos2.z);
                    // A first hit at or behind the origin's z hides the line, though its points
                    // are still updated.
                    if (pos2.z <= ori.z) lineRenderer.gameObject.SetActive(false);
                    else lineRenderer.gameObject.SetActive(true);
                    pos3 = Vector3.Reflect(pos2 - ori, hitInfo.normal);
                    if (Physics.Raycast(pos2, pos3, out hitInfo2, 1000f))
                    {
                        pos3 = hitInfo2.point;
                        pos3 = new Vector3(pos3.x, pos3.y + offset, pos3.z);
                    }
                    else
                    {
                        // Nothing hit: the bounce is drawn along the reflected direction.
                        pos3 = pos2 + pos3;
                    }
                    OnUpdata(ori, pos2, pos3);
                }
              
            }
        }
    }
}
