/*
 * Draws a two-part aim guide while the mouse or a touch is held. The first sprite runs from the
 * launch point to the first wall hit, and the second follows the bounced direction. Update runs
 * OnUpdateSetPath every frame until GameManager reports the game as won. A press stores the
 * origin; holding recomputes the path only in the endOfTurn phase and when not over UI; releasing
 * hides both lines. Other code reaches this object through Instance, which Awake sets, so only one
 * should exist per scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LineSprite : MonoBehaviour
{
    private static LineSprite instance;
    public static LineSprite Instance { get { return instance; } }

    public Vector3 ori;                   //起始点   
    public float maxZ;                   //设置小球不可打的垂直距离  
    public SpriteRenderer[] line_Array;
    public GameObject line2;
    public float dotOffset;
    private Ray ray;
    private RaycastHit hit;
    private RaycastHit hitInfo;
    private RaycastHit hitInfo2;
    public Vector3 pos3;
    public Vector3 pos2;
    public float width1;
    public float width2;
    public float angle;          
    public Vector3 vir_Dir;
    public Vector3 boundPos1;
    public Vector3 boundPos2;
    public float dis;
    private RaycastHit hitInfoBound1;
    private RaycastHit hitInfoBound2;
    public Vector3 hitBound1;
    public Vector3 hitBound2;
    [SerializeField]
    private float bound1;
    [SerializeField]
    private float bound2;
    [SerializeField]
    private float center;
    public float minResult;
    public LayerMask layerMasker;
    /// <summary>
    /// Mask of physics layers 10 and 11, used by the screen ray. layerMasker is a separate mask
    /// used by the aim and bounce rays.
    /// </summary>
    public int layer = 1 << 10 | 1 << 11;

    private RaycastHit raycastHit;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // Setting dis here replaces any value from the inspector. dotOffset turns a world distance
        // into sprite width. SetLineHide needs line_Array to have at least two entries.
        dotOffset = 3.3227847f;
        SetLineHide();
        dis = 0.03f;
    }



    // Update is called once per frame
    void Update()
    {
        if (!GameManager.Instance.gameWon)
        {
            OnUpdateSetPath(0.05f);
        }
    }

    /// <summary>
    /// True only while the left button is held over a UI element; reading it changes nothing.
    /// </summary>
    public bool IsMouseUI
    {
        get
        {
            if (Input.GetMouseButton(0) && UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
            {
                return true;
            }
            return false;
        }
    }


    /// <summary>
    /// Draws the forward ray and the two clamp directions, turned -5 and -175 degrees about Y, in
    /// the Scene view.
    /// </summary>
    void DebugRay(Transform target, float offset)
    {
        Debug.DrawRay(target.position, target.right * 10, Color.red);

        Debug.DrawRay(target.position, Quaternion.Euler(0, -5, 0) * target.right * 10, Color.red);
        Debug.DrawRay(target.position, Quaternion.Euler(0, -175, 0) * target.right * 10, Color.red);
    }



    public void OnUpdateSetPath(float offset)
    {
        // The origin is taken once per press and raised by offset. Moving ori_Pos during a hold is
        // not followed until the next press.
        if (Input.GetMouseButtonDown(0))
        {
            ori = GameManager.Instance.ori_Pos.position;
            ori = new Vector3(ori.x, ori.y + offset, ori.z);
        }
        if (Input.GetMouseButton(0))
        {
            // The pointer id is the first touch's fingerId when there is a touch, and -1 (the
            // mouse) otherwise. Over UI the guide is hidden.
            if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
            {
                SetLineHide();
                return;
            }
            else
            {
                //是否是发射阶段
                if (!GameManager.Instance.endOfTurn) return;           
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);

                // The screen ray finds the point being aimed at. The second ray goes from ori
                // toward that point with its height set to offset, so the aim follows the board
                // plane.
                if (Physics.Raycast(ray, out hit, 1000, layer))
                {
                    if (Physics.Raycast(ori, new Vector3(hit.point.x, offset, hit.point.z) - ori, out hitInfo, 1000, layerMasker))
                    {
                        // Aiming at or below GameManager's maxZ hides the guide and resets angle.
                        // Aiming above maxZ but behind ori.z leaves the lines as they were.
                        if (hit.point.z <= GameManager.Instance.maxZ)
                        {
                            SetLineHide();
                            angle = 0;
                            return;
                        }
                        else if (hit.point.z >= ori.z)
                        {
                            pos2 = hitInfo.point;
                            // The angle to +X runs from 0 to 180 with no sign; aiming straight
                            // ahead gives 90. Within 5 degrees of either side, the first ray is
                            // redirected along ori_Pos.right turned by -5 or -175 degrees, so the
                            // path never lies nearly flat. If that ray hits nothing, the earlier
                            // hit is kept.
                            angle = Vector3.Angle(pos2 - ori, new Vector3(1, 0, 0));
                            if (angle <= 5 || angle >= 175)
                            {
                                if (angle <= 5)
                                {
                                    Vector3 dir1 = Quaternion.Euler(0, -5, 0) * GameManager.Instance.ori_Pos.right * 10;
                                    if (Physics.Raycast(ori, dir1, out raycastHit, 1000, layerMasker)) hitInfo = raycastHit;
                                    pos2 = hitInfo.point;
                                }
                                if (angle >= 175)
                                {
                                    Vector3 dir = Quaternion.Euler(0, -175, 0) * GameManager.Instance.ori_Pos.right * 10;
                                    if (Physics.Raycast(ori, dir, out raycastHit, 1000, layerMasker)) hitInfo = raycastHit;
                                    pos2 = hitInfo.point;
                                }
                            }
                            // The bounce direction mirrors the incoming vector about the wall
                            // normal. If the bounce ray hits something, the second part ends
                            // there; otherwise it ends at pos2 plus the reflected vector, which is
                            // as long as the first part.
                            pos3 = Vector3.Reflect(pos2 - ori, hitInfo.normal);

                            if (Physics.Raycast(pos2, pos3, out hitInfo2, 1000, layerMasker)) pos3 = hitInfo2.point;
                            else pos3 = pos2 + pos3;
                            width1 = Vector3.Distance(pos2, ori);
                            width2 = Vector3.Distance(pos3, pos2);
                            SetLineDisPlay();
                            line_Array[0].transform.position = ori;

                            // Sprite width is the distance times dotOffset, and the height is
                            // fixed at 0.12.
                            line_Array[0].size = new Vector2(width1 * dotOffset, 0.12f);

                            // The angle is recomputed after any clamp so the first sprite's Z
                            // rotation matches the final pos2; the 90-degree X rotation lays the
                            // sprite onto the board.
                            angle = Vector3.Angle(pos2 - ori, new Vector3(1, 0, 0));

                            line_Array[0].transform.localEulerAngles = new Vector3(90, 0, angle);



                            line2.transform.position = pos2;
                            line_Array[1].size = new Vector2(width2 * dotOffset, 0.12f);
                            // The second part is turned with LookAt rather than an angle, so
                            // line2's forward axis points at pos3.
                            line2.transform.LookAt(pos3, Vector3.up);
                        }
                    }
                }
                else
                {
                    SetLineHide();
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            SetLineHide();
        }
    }

    IEnumerator HideLineSprite()
    {
        yield return new WaitForSeconds(2f);
        SetLineHide();
    }

    /// <summary>
    /// Returns the smallest of the three values.
    /// </summary>
    float Minimum(float num1, float num2, float num3)
    {
        float num = num1 < num2 ? num1 : num2;
        num = num < num3 ? num : num3;
        return num;
    }
    /// <summary>
    /// The display and hide methods both check the current state first, so SetActive is called only
    /// when something changes.
    /// </summary>
    private void SetLineDisPlay()
    {
        if (!line_Array[0].gameObject.activeInHierarchy)
        {
            line_Array[0].gameObject.SetActive(true);
        }
        if (!line_Array[1].gameObject.activeInHierarchy)
        {
            line_Array[1].gameObject.SetActive(true);
        }
    }

    private void SetLineHide()
    {
        if (line_Array[0].gameObject.activeInHierarchy)
        {
            line_Array[0].gameObject.SetActive(false);
        }
        if (line_Array[1].gameObject.activeInHierarchy)
        {
            line_Array[1].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns a vector in the XZ plane at right angles to _dir. For (2,0,1) it gives (-0.5,0,1),
    /// and the dot product 2×(-0.5) + 1×1 is 0. A _dir lying on an axis gets a fixed answer.
    /// </summary>
    public static Vector3 GetVerticalDir(Vector3 _dir)
    {
        //垂直于自身的向量
        if (_dir.z == 0)
        {
            return new Vector3(0, 0, -1);
        }
        else if (_dir.x == 0)
        {
            return new Vector3(-1, 0, 0);
        }
        else
            return new Vector3(-_dir.z / _dir.x, 0, 1);
    }

    /// <summary>
    /// Returns the point dis ahead of p1 along dir and puts the point dis behind it in p3. For p1
    /// at the origin, dir (0,0,5) and dis 1, the results are (0,0,1) and (0,0,-1).
    /// </summary>
    private Vector3 LimitPos(Vector3 p1, Vector3 dir, float dis, out Vector3 p3)
    {
        Vector3 p2 = p1 + dir.normalized * dis;
        p3 = p1 - dir.normalized * dis;
        return p2;
    }
}
