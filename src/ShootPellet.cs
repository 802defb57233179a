/*
 * Drives one ball of a round in physics steps. Once isFlag arms a launch, ShootBallFixedUpdate
 * waits out a delay and copies direction, speed and ray length from GameManager. BallPlay then
 * moves the ball and casts a forward ray, plus side rays in standard mode after two hits. These
 * rays reflect the ball off walls and bricks, damage Item bricks and recolor them. Reaching the
 * object named bottom, or leaving SpaceLimit, calls BallStop. BallStop halts the ball, sends it
 * back to ori_Pos and adds it to GameManager.currentCount, triggering collection when that count
 * equals ball_List.Count.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 小球飞行逻辑
/// </summary>
public class ShootPellet : MonoBehaviour
{
    public float pellet_y;               //小球的高度
    public float ori_PosZ;               //原始点Z轴
    public Vector3 tst_Dir;              //目前小球飞行的方向
    public float speed;                  //小球的速度
    public float length = 0.05f;                 //前面射线的长度
    public Collider spaceLimit;          //小球的矩形框
    /// <summary>
    /// Bitmask of every layer except layer 9. All BallPlay raycasts use it, so colliders on layer 9
    /// are never hit.
    /// </summary>
    public int layerPlayerIgnore = ~(1 << 9);//层级的设定
    /// <summary>
    /// Seconds measured by timer. Once exceeded, the next reflection gets baseOffsetDirection added
    /// and timer restarts at zero.
    /// </summary>
    public float timeToConsiderBeingStuck = 15;              // 小球要被判断卡壳的时间
    /// <summary>
    /// Equal to (0,0,-0.1). Movement normalizes tst_Dir, so this tilts the path toward -z: a
    /// reflected (1,0,0) becomes (1,0,-0.1), about 5.7 degrees off.
    /// </summary>
    Vector3 baseOffsetDirection = -Vector3.forward * 0.1f;   // 小球卡壳的时候，固定的偏移方向，遵循原路返回。
    public Transform child_BallMesh;              //小球挂载模型

    Vector3 oriPos;                      //小球上一次的位置
    Vector3 direction;                   //小球飞行的方向
    RaycastHit hitinfo;                  //射线检测的点
    public bool isCollider;              //是否发生射线触碰  球的中间爆头射线
    public bool isCollider1;             //是否发生射线触碰  球左边的射线
    public bool isCollider2;             //是否发生射线触碰  球右边的射线
    RaycastHit hitinfo1;                 //左边射线检测的点
    RaycastHit hitinfo2;                 //右边射线检测的点

    Collider co;                         //小球的自身挂载的碰撞体
    /// <summary>
    /// Used both as the height every ray is raised by and as the sideways offset of the left and
    /// right rays.
    /// </summary>
    public float dis;                    //小球碰撞体的 x 轴 长度的一半
    /// <summary>
    /// Reset to zero at launch and raised only by forward-ray hits. Side rays are skipped until it
    /// reaches 2.
    /// </summary>
    public int colliderCount;            //小球在一方向碰撞的次数
    Item temp_Item;

    [HideInInspector]
    public ParticleSystem pz_Effect;     //碰撞墙体的特效

    /// <summary>
    /// Advanced in Update on scaled time and reset only when a stuck bounce is applied. It
    /// therefore measures time since the last such bounce, not since the last hit.
    /// </summary>
    public float timer;//计时避免过久无碰撞

    bool  bugIsCollider;
    RaycastHit bugHit;

    /// <summary>
    /// Set true to arm a launch; ShootBallFixedUpdate clears it once the delay has passed.
    /// </summary>
    public bool  isFlag;
    float x;
    float z = -6.222f;//限制小球在固定的范围内

    float posMax_x = 1.495f;
    float posMin_x = -1.512f;//限制小球在固定的范围内
    float posMax_z = -1.476f;
    float posMin_z = -6.3f;
    
    /// <summary>
    /// Launch delay counter, raised by 0.01 per physics step while isFlag is set.
    /// </summary>
    public float framUpdate;
    /// <summary>
    /// Delay threshold that FixedUpdate passes into ShootBallFixedUpdate.
    /// </summary>
    public float timeFram;
    /// <summary>
    /// Caches what every step needs: start height, GameManager's origin z, collider half width, the
    /// first child as the mesh, and the collider of the scene object named SpaceLimit.
    /// GameManager.Instance and that object must exist or these lookups throw. FixedUpdate relies
    /// on spaceLimit being set here.
    /// </summary>
    void Start()
    {
        pellet_y = transform.position.y;
        ori_PosZ = GameManager.Instance.ori_Pos.position.z;
        co = transform.GetComponent<Collider>();
        dis = co.bounds.size.x / 2;
        child_BallMesh = transform.GetChild(0);
        spaceLimit = GameObject.Find("SpaceLimit").GetComponent<Collider>();
    }
    // 整个回合 回收完成小球的时候 调用的方法
    public void SetBallMeshQuaternion()
    {

        // Same counting as BallStop, but it ends with CallBack(true) rather than CollectBall. The
        // equality test fires only when the count lands exactly on ball_List.Count.
        GameManager.Instance.currentCount++;
        GameManager.Instance.UpdateBallCount(GameManager.Instance.currentCount);
        if (GameManager.Instance.currentCount == GameManager.Instance.ball_List.Count)
            GameManager.Instance.CallBack(true);

    }

    /// <summary>
    /// 克隆碰撞砖块是的特效
    /// </summary>
    private void ClonePZEffect(Vector3 pos)
    {

        // Effects spawn only while littlePZEffectCount is at most 50. Each spawn raises it and is
        // handed to the pool's MyDestoryLittleEffect with 0.8; past the cap a hit shows no effect.
        if (GameManager.Instance.littlePZEffectCount <= 50)
        {
            GameObject temp_Effect = GameObjectPools.instance.CreateObject("PZ", GameManager.Instance.pz_Effect, pos, Quaternion.identity);
            pz_Effect = temp_Effect.GetComponent<ParticleSystem>();
            // Renderer.material gives this renderer its own material instance, so setting white
            // does not change the shared asset.
            pz_Effect.GetComponent<Renderer>().material.color = Color.white;
            GameManager.Instance.littlePZEffectCount++;
            GameObjectPools.instance.MyDestoryLittleEffect(temp_Effect, 0.8f);
        }
    }

    /// <summary>
    /// Only ironCloseBox reflects the ball, off the normal of the ray that hit it; other types
    /// leave tst_Dir unchanged.
    /// </summary>
    private void WhenHpEqualOneButNoChuan(Item temp_item, Vector3 normal)
    {
        switch (temp_item.monster.itemType)
        {
            case ItemType.ironCloseBox:
                tst_Dir = Vector3.Reflect(direction, normal);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Runs once per physics step and freezes at end of turn. Only one ray's hit is handled per
    /// step: forward first, then left, then right only if left missed.
    /// </summary>
    private void BallPlay()
    {
        if (GameManager.Instance.endOfTurn == true) return;
        oriPos = transform.position;
        // Translate without a Space argument moves along the ball's local axes. The displacement
        // is then measured in world space. With speed 10 and fixedDeltaTime 0.02, direction is the
        // unit vector of that world-space 0.2-unit step.
        transform.Translate(tst_Dir.normalized * speed * Time.fixedDeltaTime);
        direction = (transform.position - oriPos).normalized;
        //小球前方射线检测是否发生碰撞 
        isCollider = Physics.Raycast(transform.position + new Vector3(0, dis, 0), direction, out hitinfo, length, layerPlayerIgnore);
        if (isCollider == true)
        {
            colliderCount++;
            if (hitinfo.transform.gameObject.GetComponent<Item>())
            {
                temp_Item = hitinfo.transform.gameObject.GetComponent<Item>();
                // An Item not at 1 HP bounces the ball and gets shake, effect and sound. At
                // exactly 1 HP the ball keeps its course unless the monster is flagged miss, and
                // then only ironCloseBox reflects it.
                if (temp_Item.HP != 1)
                {
                    if(timer> timeToConsiderBeingStuck)
                    {
                        // Stuck case: the reflection gets the -z offset and timer restarts.
                        tst_Dir = Vector3.Reflect(direction, hitinfo.normal)+baseOffsetDirection;
                        timer = 0;
                    }
                    else
                    {
                        tst_Dir = Vector3.Reflect(direction, hitinfo.normal);
                    }
                    // BoutBrickFunc is called on every Item hit, in both branches.
                    temp_Item.BoxShakePlay();
                    temp_Item.BoutBrickFunc();
                    ClonePZEffect(hitinfo.point + new Vector3(0, 0.25f, 0));
                    VideoMgr.Instance.PlayVideo("撞击", 1.0f, 2.0f);
                }
                else
                {
                    if (temp_Item.monster.miss == true)
                    {

                        WhenHpEqualOneButNoChuan(temp_Item, hitinfo.normal);
                    }
                    // In the 1 HP branch, feedback comes from CollideFlashFunc with this ball
                    // instead of shake, effect and sound.
                    temp_Item.CollideFlashFunc(this.gameObject);
                    temp_Item.BoutBrickFunc();
                }


                // Damage applies only when miss is false. The color is chosen before the
                // decrement, so it reflects the HP at the moment of the hit: with maxHp 50 and HP
                // 21 the brick turns blue, then HP drops to 20.
                if (temp_Item.monster.miss == false)
                {
                    if (temp_Item.isChangeColor)
                    {
                        // Expects the brick's second child to hold the Renderer being recolored.
                        BoxChangeColor(hitinfo.transform.GetChild(1).gameObject, GameManager.Instance.maxHp, temp_Item.HP);
                    }
                    temp_Item.HP -= 1;
                }
            }
            else
            {
                // Colliders without an Item reflect the ball unless tagged Ball, so balls pass
                // through one another.
                if (!hitinfo.transform.CompareTag("Ball"))
                {
                    if (timer > timeToConsiderBeingStuck)
                    {
                        tst_Dir = Vector3.Reflect(direction, hitinfo.normal) + baseOffsetDirection;
                        timer = 0;
                    }
                    else
                    {
                        tst_Dir = Vector3.Reflect(direction, hitinfo.normal);
                    }
                }
            }
            // The bottom check runs after any reflection. BallStop then zeroes speed and tst_Dir,
            // overriding that reflection.
            if (hitinfo.transform.gameObject.name.Equals("bottom"))
            {
                BallStop(hitinfo.point);
            }
        }
        else
        {
            // Side rays run only in standard mode and only after the second forward hit since
            // launch.
            if (GameManager.Instance.isStandard == false) return;

            if (colliderCount < 2) return;
            // Side rays use 0.1. The value stays in length, so later forward rays also reach 0.1
            // until the next launch restores GameManager.length.
            length = 0.1f;
            // Quaternion.Euler(0,90,0) turns direction a quarter turn about y: moving along
            // (0,0,1) gives (1,0,0). Subtracting dis times it starts this ray dis toward -x of the
            // center, also raised by dis.
            isCollider1 = Physics.Raycast(transform.position - Quaternion.Euler(0, 90, 0) * direction * dis + new Vector3(0, dis, 0), direction, out hitinfo1, length, layerPlayerIgnore);
            // Handled exactly like the forward hit, using hitinfo1.
            if (isCollider1 == true)
            {
                if (hitinfo1.transform.gameObject.GetComponent<Item>())
                {
                    temp_Item = hitinfo1.transform.gameObject.GetComponent<Item>();
                    if (temp_Item.HP != 1)
                    {
                        if (timer > timeToConsiderBeingStuck)
                        {
                            tst_Dir = Vector3.Reflect(direction, hitinfo1.normal) + baseOffsetDirection;
                            timer = 0;
                        }
                        else
                        {
                            tst_Dir = Vector3.Reflect(direction, hitinfo1.normal);
                        }
                        temp_Item.BoxShakePlay();
                        temp_Item.BoutBrickFunc();
                        ClonePZEffect(hitinfo1.point + new Vector3(0, 0.25f, 0));
                        VideoMgr.Instance.PlayVideo("撞击", 1.0f, 2.0f);
                    }
                    else
                    {
                        if (temp_Item.monster.miss == true)
                        {
                            WhenHpEqualOneButNoChuan(temp_Item, hitinfo1.normal);
                        }
                        temp_Item.CollideFlashFunc(this.gameObject);
                        temp_Item.BoutBrickFunc();
                    }


                    if (temp_Item.monster.miss == false)
                    {
                        if (temp_Item.isChangeColor)
                        {
                            BoxChangeColor(hitinfo1.transform.GetChild(1).gameObject, GameManager.Instance.maxHp, temp_Item.HP);
                        }
                        temp_Item.HP -= 1;
                    }
                }
                else
                {
                    if (!hitinfo1.transform.CompareTag("Ball"))
                    {
                        if (timer > timeToConsiderBeingStuck)
                        {
                            tst_Dir = Vector3.Reflect(direction, hitinfo1.normal) + baseOffsetDirection;
                            timer = 0;
                        }
                        else
                        {
                            tst_Dir = Vector3.Reflect(direction, hitinfo1.normal);
                        }
                    }
                }
                if (hitinfo1.transform.gameObject.name.Equals("bottom"))
                {
                    BallStop(hitinfo1.point);
                }
            }
            else
            {
                // Starts dis to the opposite side from the left ray and is handled the same way
                // with hitinfo2.
                isCollider2 = Physics.Raycast(transform.position + Quaternion.Euler(0, 90, 0) * direction * dis + new Vector3(0, dis, 0), direction, out hitinfo2, length, layerPlayerIgnore);
                if (isCollider2 == true)
                {
                    
                    if (hitinfo2.transform.gameObject.GetComponent<Item>())
                    {
                        temp_Item = hitinfo2.transform.gameObject.GetComponent<Item>();
                        if (temp_Item.HP != 1)
                        {
                            if (timer > timeToConsiderBeingStuck)
                            {
                                tst_Dir = Vector3.Reflect(direction, hitinfo2.normal) + baseOffsetDirection;
                                timer = 0;
                            }
                            else
                            {
                                tst_Dir = Vector3.Reflect(direction, hitinfo2.normal);
                            }
                            temp_Item.BoxShakePlay();
                            temp_Item.BoutBrickFunc();
                            ClonePZEffect(hitinfo2.point + new Vector3(0, 0.25f, 0));
                            VideoMgr.Instance.PlayVideo("撞击", 1.0f, 2.0f);
                        }
                        else
                        {
                            if (temp_Item.monster.miss == true)
                            {
                                WhenHpEqualOneButNoChuan(temp_Item, hitinfo2.normal);
                            }
                            temp_Item.CollideFlashFunc(this.gameObject);
                            temp_Item.BoutBrickFunc();
                        }

                        if (temp_Item.monster.miss == false)
                        {
                            if (temp_Item.isChangeColor)
                            {
                                BoxChangeColor(hitinfo2.transform.GetChild(1).gameObject, GameManager.Instance.maxHp, temp_Item.HP);
                            }
                            temp_Item.HP -= 1;
                        }
                    }
                    else
                    {
                        if (!hitinfo2.transform.CompareTag("Ball"))
                        {
                            if (timer > timeToConsiderBeingStuck)
                            {
                                tst_Dir = Vector3.Reflect(direction, hitinfo2.normal) + baseOffsetDirection;
                                timer = 0;
                            }
                            else
                            {
                                tst_Dir = Vector3.Reflect(direction, hitinfo2.normal);
                            }
                        }
                    }
                    if (hitinfo2.transform.gameObject.name.Equals("bottom"))
                    {
                        BallStop(hitinfo2.point);
                    }
                }

            }
        }
    }

    private void BallPlay1()
    {
        if (GameManager.Instance.endOfTurn == true) return;
        transform.position += tst_Dir * Time.deltaTime * speed;
        timer += Time.deltaTime;

        bugIsCollider = Physics.Raycast(transform.position, tst_Dir, out bugHit, speed * Time.deltaTime * 1.5f, ~(1 << 9));
        if(timer>=timeToConsiderBeingStuck)
        {
            timer = 0;
            Debug.Log("ddd");
            tst_Dir = Vector3.Reflect(tst_Dir, bugHit.normal)+baseOffsetDirection;
        }
        else
        {
            if (bugIsCollider == true)
            {
                tst_Dir = Vector3.Reflect(tst_Dir, bugHit.normal);
            }
        }
    }

    /// <summary>
    /// 绘制射线的方法
    /// </summary>
    public void DebugDrawRay(Vector3 pos1, Vector3 pos2, Vector3 pos3, Vector3 dir, float dis)
    {
        Debug.DrawLine(pos1, pos1 + dir.normalized * dis);
        Debug.DrawLine(pos2, pos2 + dir.normalized * dis);
        Debug.DrawLine(pos3, pos3 + dir.normalized * dis);
    }
    // 限制小球的范围
    void LimitBallRect()
    {
        x = transform.position.x;
        z = transform.position.z;
        x = Mathf.Clamp(x, posMin_x, posMax_x);
        z = Mathf.Clamp(z, posMin_z, posMax_z);
        transform.position = new Vector3(x, 0f, z);
    }

    /// <summary>
    /// 更改物体的颜色
    /// </summary>
    private void BoxChangeColor(GameObject target, int maxHp, int current)
    {
        if (target.GetComponentInParent<Item>() != null)
        {
            // The Item is found from the target upward, so the child passed in resolves to its
            // brick.
            ItemType temp_Type = target.GetComponentInParent<Item>().monster.itemType; //得到砖块的类型

            switch (temp_Type)
            {
                case ItemType.propIron:
                case ItemType.diamond:
                case ItemType.flashBox:
                case ItemType.selfExplodeBox:
                case ItemType.singleIceBox:
                case ItemType.multiIceBox:
                case ItemType.singleArrowBox:
                case ItemType.multiArrowBox:
                case ItemType.littleBomb:
                case ItemType.ironCloseBox:
                case ItemType.iceAllBrick:
                    break;
                case ItemType.box:
                case ItemType.row1Col2:
                case ItemType.leftBottomTriangle:
                case ItemType.leftTopTriangle:
                case ItemType.rightBottomTriangle:
                case ItemType.rightTopTriangle:
                case ItemType.box22:
                case ItemType.row2Col1:
                case ItemType.row1Col3:
                case ItemType.row3Col1:
                case ItemType.row1Col4:
                case ItemType.row4Col1:
                case ItemType.row1Col5:
                case ItemType.row5Col1:
                    target.GetComponent<Renderer>().material = InitBall.instance.mat_Dic[SetColor(maxHp, current)];
                    break;
                case ItemType.fixedBox:
                    target.GetComponent<Renderer>().material = InitBall.instance.fixedBrick_Dic[SetColor(maxHp, current)];
                    break;
                case ItemType.crossLaserBox:
                case ItemType.rowLaserBox:
                case ItemType.colLaserBox:
                    target.GetComponent<Renderer>().material = InitBall.instance.mat_Dic[SetColor(maxHp, current)];
                    break;
                case ItemType.ironOpenBox:
                    target.GetComponent<Renderer>().material = InitBall.instance.ironBrick_Dic[SetColor(maxHp, current)];
                    break;
                case ItemType.iceHalfBrick:
                    target.GetComponent<Renderer>().material = InitBall.instance.iceHalfBrick_Dic[SetColor(maxHp, current)];
                    break;
                case ItemType.iceTinyBrick:
                    target.GetComponent<Renderer>().material = InitBall.instance.iceTinyBrick_Dic[SetColor(maxHp, current)];
                    break;
                default:
                    break;
            }

        }
    }
    /// <summary>
    /// timer runs on scaled time each frame and, like BallPlay, freezes at end of turn.
    /// </summary>
    void Update()
    {
        if (GameManager.Instance.endOfTurn == true) return;

        timer += Time.deltaTime;
    }

    void FixedUpdate()
    {
        // The launch countdown runs before movement, so a ball starts moving in the same step it
        // is released. A flying ball found outside SpaceLimit is stopped once and sent back to
        // ori_Pos.
        ShootBallFixedUpdate(timeFram);
        BallPlay();
        // The speed check stops an already halted ball, still tweening home, from being counted
        // again. bounds.Contains tests the axis-aligned box, not the exact collider shape.
        if (speed != 0 && spaceLimit.bounds.Contains(transform.position) == false)
            BallStop(GameManager.Instance.ori_Pos.position);
    }
    /// <summary>
    /// framUpdate grows by a fixed 0.01 per physics step, whatever fixedDeltaTime is. A timeFram of
    /// 0.1 therefore releases the ball after about ten steps.
    /// </summary>
    public void ShootBallFixedUpdate(float timeFram)
    {
        if (isFlag == true)
        {
            framUpdate += 0.01f;
            if (framUpdate >= timeFram)
            {
                // On release colliderCount restarts, so side rays wait for two new hits. Length,
                // normalized direction and speed are copied from GameManager.
                colliderCount = 0;
                length = GameManager.Instance.length;
                tst_Dir = GameManager.Instance.fire_Dir.normalized;
                speed = GameManager.Instance.ball_Speed;
                timeFram = 0;
                framUpdate = 0f;
                isFlag = false;
            }
        }
    }
    
    /// <summary>
    /// 小球撞击边界 停止方法
    /// </summary>
    public void BallStop(Vector3 ori_Pos)
    {
        if (GameManager.Instance.resetOri_Pos == true)
        {
            Vector3 temp_Pos = GameManager.Instance.ori_Pos.position;
            GameManager.Instance.ori_Pos.position = new Vector3(ori_Pos.x, 0, temp_Pos.z);
            GameManager.Instance.resetOri_Pos = false;
        }

        speed = 0f;
        tst_Dir = Vector3.zero;

        // Called after ori_Pos may have moved, so this ball also heads to the new origin.
        ToMoveOriPos();


        GameManager.Instance.currentCount++;
        GameManager.Instance.UpdateBallCount(GameManager.Instance.currentCount);
        //碰撞到地面则停止自己的行动
        if (GameManager.Instance.currentCount == GameManager.Instance.ball_List.Count)
        {
            GameManager.Instance.CollectBall(true);
        }
    }
    /// <summary>
    /// Same bookkeeping as BallStop, but the ball jumps to ori_Pos at once instead of tweening.
    /// </summary>
    public void BallStopDevour(Vector3 ori_Pos)
    {
        if (GameManager.Instance.resetOri_Pos == true)
        {
            Vector3 temp_Pos = GameManager.Instance.ori_Pos.position;
            GameManager.Instance.ori_Pos.position = new Vector3(ori_Pos.x, 0, temp_Pos.z);
            GameManager.Instance.resetOri_Pos = false;
        }

        speed = 0f;
        tst_Dir = Vector3.zero;
        transform.position = GameManager.Instance.ori_Pos.position;

        GameManager.Instance.currentCount++;
        GameManager.Instance.UpdateBallCount(GameManager.Instance.currentCount);
        //碰撞到地面则停止自己的行动
        if (GameManager.Instance.currentCount == GameManager.Instance.ball_List.Count)
        {
            GameManager.Instance.CollectBall(true);
        }
    }

    /// <summary>
    /// 立即移动到初始位置
    /// </summary>
    public void ToMoveOriPos()
    {
        // A 0.3 s ease-out tween on unscaled time, so it finishes even with Time.timeScale at 0.
        // The destination is read when the tween is created.
        transform.DOMove(GameManager.Instance.ori_Pos.position, 0.3f).SetEase(Ease.OutCirc)
            .SetUpdate(true);
    }
    /// <summary>
    /// 延迟时间到达频率结束的位置
    /// </summary>
    IEnumerator DelayToMoveOriPos(float timer)
    {
        // WaitForSeconds counts scaled time, unlike the tween that follows. On completion
        // SetBallMeshQuaternion counts this ball.
        yield return new WaitForSeconds(timer);
        transform.DOMove(GameManager.Instance.ori_Pos.position, 0.3f).SetEase(Ease.OutCirc)
            .OnComplete(SetBallMeshQuaternion)
            .SetUpdate(true);
    }
    //延迟移动
    public void DelayToMoveOri(float timer = 0.1f)
    {
        // The coroutine runs on this component, so deactivating the object before the wait ends
        // cancels the move and the count.
        StartCoroutine(DelayToMoveOriPos(timer));
    }


    //返回颜色
    public Mat SetColor(int max_Hp, int currentHp, float ration = 0.2f)
    {
        Mat color = Mat.blue;
        if (currentHp <= max_Hp * ration)
        {
            color = Mat.yellow;
        }
        else if (currentHp > max_Hp * ration && currentHp <= max_Hp * ration * 2)
        {
            color = Mat.green;
        }
        else if (currentHp > max_Hp * ration * 2 && currentHp <= max_Hp * ration * 3)
        {
            color = Mat.blue;
        }
        else if (currentHp > max_Hp * ration * 3 && currentHp <= max_Hp * ration * 4)
        {
            color = Mat.violet;
        }
        else if (currentHp > max_Hp * ration * 4)
        {
            color = Mat.red;
        }
        return color;
    }

    /// <summary>
    /// Returns a vector in the XZ plane perpendicular to _dir, not normalized. For (1,0,2) it gives
    /// (-2,0,1), whose dot product with _dir is 0. A zero z returns (0,0,-1) and a zero x returns
    /// (-1,0,0); a zero vector takes the z branch.
    /// </summary>
    public static Vector3 GetVerticalDir(Vector3 _dir)
    {
        if (_dir.z == 0)
        {
            return new Vector3(0f, 0f, -1);
        }
        if (_dir.x == 0)
        {
            return new Vector3(-1, 0f, 0f);
        }
        return new Vector3(-_dir.z / _dir.x, 0f, 1);
    }
    Vector3 LimitPos(Vector3 p1, Vector3 dir, float dis, out Vector3 p3)
    {
        Vector3 temp_dir1 = p1 + dir.normalized * dis;
        p3 = p1 - dir.normalized * dis;

        return temp_dir1;
    }
}
