/*
 * Homing projectile updated each frame. For its first AccelerationPeriod seconds it climbs
 * straight up, then it steers toward a point 0.25 above Target. Speed grows by AcceleratedVeocity
 * per second until it reaches MaximumVelocity, and the rocket always moves along its current
 * facing. Within dis of the aim point it takes 20 HP from the target's Item and deactivates
 * itself.
 */
using UnityEngine;


public class Rocket : MonoBehaviour{

    [SerializeField]
    [HeaderAttribute("最大转弯速度")]
    [Range(0, 360)]
    private float MaximumRotationSpeed = 120.0f;

    [SerializeField]
    [HeaderAttribute("加速度")]
    [Range(0,50)]
    private float AcceleratedVeocity = 20.0f;

    [SerializeField]
    [HeaderAttribute("最高速度")]
    [Range(0, 50)]
    private float MaximumVelocity = 30.0f;

    [SerializeField]
    [HeaderAttribute("上升期时间")]
    [Range(0, 3)]

    private float AccelerationPeriod = 0.5f;

    [HeaderAttribute("目标物体")]
    public Transform Target;

    [HeaderAttribute("当前速度")]
    public float CurrentVelocity;

    [HeaderAttribute("最短距离爆炸")]
    [Range(0,0.5f)]
    public float dis=0.2f;

    [HeaderAttribute("上升生命期")]
    private float lifeTime;

   public float needTime;

    // Update is called once per frame
    void Update(){
        if (Target == null) return;

       float time = Time.deltaTime;
             //生命时间
        lifeTime += time;
        Vector3 lookVector;
        if (lifeTime < AccelerationPeriod && Target != null)
        {
           //生命小于上升时间 并且目标不为空主动火箭向上移动
            lookVector = Vector3.up;
        }
        else{
            
           //生命大于上升时间 或者目标为空则主动追踪目标物体

             if (Target == null)  return;
            
            lookVector = (Target.position + new Vector3(0, 0.25f, 0) - transform.position).normalized;
        }





        if (needTime < 0.001f)
        {
            {
                transform.forward = lookVector;
            }
            
        }
        else
        {
            // The Slerp factor time/needTime turns that share of the remaining angle each frame:
            // with needTime 0.5 and a 0.02 s frame it closes 4%. A needTime below 0.001 snaps to
            // lookVector instead.
            transform.forward = Vector3.Slerp(transform.forward, lookVector, time / needTime).normalized;
        }

        //火箭加速
        if (CurrentVelocity < MaximumVelocity)
            {
                // Speed is checked before it grows, so it can end slightly above the cap: at 29.9
                // with a 0.02 s frame it rises by 0.4 to 30.3, then stays.
                CurrentVelocity += time * AcceleratedVeocity;
            }
            //火箭移动
        transform.position += transform.forward * CurrentVelocity * time;
        OnOver();

    }

    private void OnOver()
    {
        //如果火箭和目标物体的距离小于 一个标准值则让火箭停止追踪目标 设为不显示状态并让火箭设为不可用
        if (Target != null && Vector3.Distance(transform.position, Target.position + new Vector3(0, 0.25f, 0)) < dis)

        {

             // The target must carry an Item. Deactivating stops Update, so the damage lands once
             // per activation.
             Target.GetComponent<Item>().HP -= 20;


            gameObject.SetActive(false);
            
        }
    }

}
