/*
 * Flies along a ParabolaPath to a point just above the target. Within dis of that point it takes
 * 20 HP off the target's Item, recolors it, plays a pooled blast for 0.5 s, and hides itself and
 * the aim marker. Update does nothing until OnStart has built the path.
 */
using UnityEngine;

public class Missile : MonoBehaviour
{
	public Transform target;
	private ParabolaPath path;
	public float height = 16;
	public float gravity = -9.8f;
	Vector3 target_Pos = Vector3.zero;
	[Header("最大距离销毁")]
	[Range(0, 1)]
	public float dis = 0.1f;
	public GameObject aim;
	public void OnStart()
	{
		target_Pos = target.position + new Vector3(0, 0.1f, 0);

		path = new ParabolaPath(transform.position, target_Pos, height, gravity);
		path.isClampStartEnd = true;
		path.time = 0;
		transform.LookAt(path.GetPosition(path.time + Time.deltaTime));

	}
	
	private void Update()
	{		
		var deltaTime = Time.deltaTime;
		if (path != null)
		{
			path.time += deltaTime;
			transform.position = path.position;
			transform.LookAt(path.GetPosition(path.time + deltaTime));
			OnOver();
		}

	}

	void OnOver()
	{
		if (target != null)
		{
			// The aim marker is hidden once the target's HP is 0 or less, even before impact.
			if (target.GetComponent<Item>().HP <=0 && aim != null)
			{
				aim.SetActive(false);
			}
			if (Vector3.Distance(transform.position, target_Pos) < dis)
			{
				target.GetComponent<Item>().HP -= 20;
				target.GetComponent<Item>().BoxChangeColor(target.GetComponent<Item>().child, GameManager.Instance.maxHp, target.GetComponent<Item>().HP);
				GameObject gb = GameObjectPools.instance.CreateObject("rocketBomb", InitEffect.Instance.dic_Effect["RocketBomb"], Vector3.zero, Quaternion.identity);
				gb.transform.position = transform.position + new Vector3(0, 0.2f, 0);
				GameObjectPools.instance.MyDestory(gb, 0.5f);
				gameObject.SetActive(false);
				if (aim != null)
				{
					aim.SetActive(false);
				}
				
			}

		}
	}
	
}
