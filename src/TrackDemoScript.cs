/*
 * Each Space press spawns the Prefab/Bullet resource at the player's position and sets its
 * BulletScript target to enemy.
 */
using UnityEngine;

public class TrackDemoScript : MonoBehaviour
{
    public GameObject player;
    public GameObject enemy;


    /// <summary>
    /// 发射
    /// </summary>
    public void Fire()
    {
        //创建子弹
        GameObject bullet = GameObject.Instantiate(Resources.Load<GameObject>("Prefab/Bullet"),
                          player.transform.position,
                          Quaternion.identity);
        //制定目标
        bullet.GetComponent<BulletScript>().target = enemy;
    }
    private void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding Space fires once.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Fire();
        }
    }

}
