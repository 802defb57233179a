/*
 * Flies the object along a ParabolaPath from where it stands to just above its target, facing the
 * point one frame ahead. OnStart must run before the first Update, which uses path. When the
 * missile arrives, it hides itself, plays a pooled burst effect for 0.4 s and turns the target's
 * Item into one of three ice bricks chosen at random. Each ice brick gets a material picked from
 * the target's share of GameManager's maxHp.
 */
using System;
using UnityEngine;

public class IceMissile : MonoBehaviour
{
	public Transform target;
	private ParabolaPath path;
	public float height = 16;
	public float gravity = -9.8f;
	Vector3 target_Pos = Vector3.zero;

	[Header("最大距离销毁")]
	[Range(0, 1)]
	public float dis = 0.1f;

	public void OnStart()
	{	
		// The aim point is fixed at launch, so later moves of the target are not followed.
		target_Pos = target.position + new Vector3(0, 0.1f, 0);

		path = new ParabolaPath(transform.position, target_Pos, height, gravity);
		path.isClampStartEnd = true;
		path.time = 0;
		transform.LookAt(path.GetPosition(path.time + Time.deltaTime));


	}

	private void Update()
	{
		var deltaTime = Time.deltaTime;

		path.time += deltaTime;
		transform.position = path.position;
		transform.LookAt(path.GetPosition(path.time + deltaTime));
		OnOver();
	}

	void OnOver()
	{
		if (target != null&& Vector3.Distance(transform.position, target_Pos) < dis)
		{
			gameObject.SetActive(false);
			GameObject gb = GameObjectPools.instance.CreateObject("iceRocketBomb", InitEffect.Instance.dic_Effect["IceRocketBomb"], Vector3.zero, Quaternion.identity);
			gb.transform.position = transform.position + new Vector3(0, 0.1f, 0);
			GameObjectPools.instance.MyDestory(gb, 0.4f);

			// Random.Range on ints leaves out the upper bound, so r is 46, 47 or 48, one for each
			// branch below.
			int r = UnityEngine.Random.Range(46, 49);
			
			target.GetComponent<Item>().monster = target.GetComponent<Item>().IceBrick(r);
			
			if (r == 46)
			{
				
				target.GetComponent<Item>().child.GetComponent<Renderer>().material = InitBall.instance.iceAllBrick_Dic[SetColor(GameManager.Instance.maxHp, target.GetComponent<Item>().HP)];
				// Only the 46 kind resets the color to white and clears changeColor.
				target.GetComponent<Item>().child.GetComponent<Renderer>().material.color = Color.white;
				target.GetComponent<Item>().changeColor = false;
            }
			else if (r == 47)
			{
				target.GetComponent<Item>().child.GetComponent<Renderer>().material = InitBall.instance.iceHalfBrick_Dic[SetColor(GameManager.Instance.maxHp, target.GetComponent<Item>().HP)];
			}
			else if (r == 48)
			{
				target.GetComponent<Item>().child.GetComponent<Renderer>().material = InitBall.instance.iceTinyBrick_Dic[SetColor(GameManager.Instance.maxHp, target.GetComponent<Item>().HP)];
			}

			target.GetComponent<Item>().iceCanChange = false;
		}
	}

	/// <summary>
	/// Sorts currentHp into fifths of max_Hp at the default ratio. Example: with a max of 100, up
	/// to 20 is yellow, up to 40 green, up to 60 blue, up to 80 violet and above that red.
	/// </summary>
	public Mat SetColor(int max_Hp,int currentHp,float ration = 0.2f)
	{
		Mat mat = Mat.blue;
		if (currentHp <= max_Hp * ration)
		{
			mat = Mat.yellow;
		}
		else if (currentHp > max_Hp * ration && currentHp <= max_Hp * ration * 2)
		{
			mat = Mat.green;
		}
		else if (currentHp > max_Hp * ration * 2 && currentHp <= max_Hp * ration * 3)
		{
			mat = Mat.blue;
		}
		else if (currentHp > max_Hp * ration * 3 && currentHp <= max_Hp * ration * 4)
		{
			mat = Mat.violet;
		}
		else if (currentHp > max_Hp * ration * 4)
		{
			mat = Mat.red;
		}
		return mat;


	}
}
