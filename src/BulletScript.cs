using UnityEngine;

/// <summary>
/// 子弹运转Somthing check 
/// </summary>
public class BulletScript : MonoBehaviour {
    private const float MAX_ROTATION = 90f;
    private static float MAX_ROTATION_FRAME = 60f;

    public GameObject target;

    void Update() {
        float dy = target.transform.position.y - transform.position.y;
        float dx = target.transform.position.x - transform.position.x;

        // Atan2 gives the direction to the target in radians from the x axis; converted to
        // degrees.
        float rz = Mathf.Atan2(dy, dx) * 180 / Mathf.PI;//ratoate z  弧度数转换成角度
        // Translate moves along local up, which at z = 0 points along +y, 90 degrees in Atan2
        // terms.
        rz -= MAX_ROTATION;
        rz = MakeSureRightRotation(rz);//Update the rotation z local axis function

        float rz2 = MakeSureRightRotation(transform.eulerAngles.z);//Update the rotation z local axis function

        //every number add 360  =  0  参考  0 - 360   =360

        float sub = rz - rz2;//角度绕Z轴转动的一帧大小  单位：角度       至于为什么要做减法 将rz2思考理解为子弹下一帧的旋转角度  +系数 就是 当前角度是基础系数的和  =下一帧应该负轴应该顺时针             
        // Wraps the difference into -180..180 so the turn goes the short way: 350 minus 10 gives
        // -20.
        if (sub > 180) { sub -= 360; }//说好转的一帧大小不能超过180度 
        else if (sub < -180) { sub += 360; }

        // Limits turning to 60 degrees per frame.
        sub = Mathf.Max(-MAX_ROTATION_FRAME, Mathf.Min(MAX_ROTATION_FRAME, sub));//角度上限和下限

        //子弹角度变化 通过旋转z轴实现
        transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + sub);
        transform.Translate(new Vector3(0, 1 * Time.deltaTime, 0));//考虑到的因素不多 可以先写一个转的常量(实验呢 数值暂定为1)

        if (Vector3.Distance(target.transform.position, transform.position) < 0.1f) 
        {   
            Destroy(gameObject); 
        }
    }

    private float MakeSureRightRotation(float rotation) //make sure always right rotation
    {
        // C# % keeps the sign of the dividend; adding 360 first maps -90 to 270.
        rotation = rotation + 360;
        rotation = rotation % 360;//Remainder
        return rotation;
    }

}
