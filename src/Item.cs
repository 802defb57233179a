/*
 * Drives one grid item in a ball-bouncing brick game, from spawn through damage to death. The HP
 * setter is the hub: when hp reaches zero it runs the death behaviour picked by
 * monster.dropEffect. That behaviour removes the item from InitBall's lists, adds score and spawns
 * effects, and can set HP on other items, which runs their own death behaviour in turn. The item's
 * cell in InitBall.instance.all_Item is kept in m_row and m_col; Box_Drop moves it down one row on
 * each GameManager.DropEvent, and ChangeIronBox may swap its monster data at the same time. Awake
 * subscribes three GameManager events and OnDestroy removes them. OnStart reads monster, so
 * monster must be set before OnStart runs.
 */
using DG.Tweening;

public class Item : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Any write of a value at or below zero runs the death switch. Nothing here checks whether hp
	/// was already at or below zero, so callers such as the row and column clears test isPartInGmae
	/// before they write HP = 0.
	/// </summary>
	public int HP
	{
		get
		{
			return this.hp;
		}
		set
		{
			// Writes to a miss item are dropped, and hp_Text is not refreshed for them either.
			// Damage handles the death of miss items itself.
			if (this.monster.miss)
			{
				return;
			}
			// The value is stored as given, with no clamp. For example, hp 1 hit by HP -= 2
			// becomes -1, which still takes the death branch.
			this.hp = value;
			if (this.hp <= 0)
			{
				// DropEffect values with no case here do nothing beyond the win check and the text
				// refresh below.
				switch (this.monster.dropEffect)
				{
				case DropEffect.no:
					// The activeSelf test stops a second zero write, or a write to an item
					// LittleBomb has already hidden, from scoring and spawning the die effect a
					// second time.
					if (this.monster.affect && base.gameObject.activeSelf)
					{
						base.gameObject.SetActive(false);
						this.isPartInGmae = false;
						// The body's current material is passed in so that the particles take the
						// brick's tint; see ChangeParticleColor.
						this.CreateDieEffect(this.child.GetComponent<UnityEngine.Renderer>().material);
						InitBall.box_List.Remove(base.gameObject);
						InitBall.boxMaxHp_List.Remove(base.gameObject);
						// The turn counter is raised before it is used, so kills in one turn add
						// 10, 20, 30 and so on. The third kill of a turn adds 3 × 10 = 30. Every
						// scoring branch below uses the same three steps.
						GameManager.Instance.endOfTurn_Count++;
						GameManager.Instance.endOfTurn_Score += GameManager.Instance.endOfTurn_Count * 10;
						GameManager.Instance.IncreaseScore();
					}
					break;
				case DropEffect.addDiamond:
					// Unlike DropEffect.no, this branch does not check activeSelf.
					if (this.monster.affect)
					{
						base.gameObject.SetActive(false);
						this.isPartInGmae = false;
						GameManager.Instance.diamondCount++;
						GameManager.Instance.diamondTextCount.text = GameManager.Instance.diamondCount.ToString();
						// A copy of the diamond image is made under m_UIRoot at a fixed local
						// position and unit scale. UpdateNamePosition is then given this item's
						// world position and an offset of (2, 0, 0).
						UnityEngine.GameObject diamondIcon = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(GameManager.Instance.img_Diamond.gameObject);
						diamondIcon.transform.SetParent(GameManager.Instance.m_UIRoot);
						diamondIcon.SetActive(true);
						diamondIcon.GetComponent<UnityEngine.RectTransform>().localPosition = new UnityEngine.Vector3(52f, 642f, 0f);
						diamondIcon.GetComponent<UnityEngine.RectTransform>().localScale = UnityEngine.Vector3.one;
						GameManager.Instance.UpdateNamePosition(base.transform.position, diamondIcon.GetComponent<UnityEngine.RectTransform>(), new UnityEngine.Vector3(2f, 0f, 0f));
						InitBall.box_List.Remove(base.gameObject);
						InitBall.boxMaxHp_List.Remove(base.gameObject);
						GameManager.Instance.endOfTurn_Count++;
						GameManager.Instance.endOfTurn_Score += GameManager.Instance.endOfTurn_Count * 10;
						GameManager.Instance.IncreaseScore();
					}
					break;
				case DropEffect.addOneBall:
					// The three add-ball cases only hide the item and set isCanAddBall. They do
					// not remove it from box_List or boxMaxHp_List and add no score. The balls are
					// granted later by AddBall, when GameManager raises activatedNext.
					base.gameObject.GetComponent<UnityEngine.Collider>().enabled = false;
					this.isPartInGmae = false;
					base.gameObject.SetActive(false);
					this.isCanAddBall = true;
					break;
				case DropEffect.addtwoBall:
					base.gameObject.GetComponent<UnityEngine.Collider>().enabled = false;
					this.isPartInGmae = false;
					base.gameObject.SetActive(false);
					this.isCanAddBall = true;
					break;
				case DropEffect.addThreeBall:
					base.gameObject.GetComponent<UnityEngine.Collider>().enabled = false;
					this.isPartInGmae = false;
					base.gameObject.SetActive(false);
					this.isCanAddBall = true;
					break;
				case DropEffect.frostOneBrick:
					// The item leaves boxMaxHp_List before a target is drawn, so it cannot aim at
					// itself.
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					InitBall.box_List.Remove(base.gameObject);
					InitBall.boxMaxHp_List.Remove(base.gameObject);
					this.CreateDieEffect(this.child.GetComponent<UnityEngine.Renderer>().material);
					if (InitBall.boxMaxHp_List.Count > 0)
					{
						UnityEngine.GameObject target = null;
						int tries = 0;
						// At most three random draws are made. A target must be a non-miss
						// ItemType.box. On an empty list, or after the third failed draw, the
						// whole setter returns, so the win check and the hp_Text update at the end
						// are skipped too.
						while (true)
						{
							tries++;
							if (InitBall.boxMaxHp_List.Count <= 0)
							{
								return;
							}
							target = InitBall.boxMaxHp_List[UnityEngine.Random.Range(0, InitBall.boxMaxHp_List.Count)];
							if (!target.GetComponent<Item>().monster.miss && target.GetComponent<Item>().monster.itemType == ItemType.box)
							{
								break;
							}
							if (tries == 3)
							{
								return;
							}
						}
						// The missile comes from the pool. It keeps the y of its spawn point and
						// takes this item's x and z, and its target is set before OnStart is
						// called.
						UnityEngine.GameObject iceMissile = MonoSingleton<GameObjectPools>.instance.CreateObject("iceBrickEffect", InitEffect.Instance.dic_Effect["IceBrickEffect"], base.transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(-89f, 0f, 0f)));
						iceMissile.transform.position = new UnityEngine.Vector3(base.transform.position.x, iceMissile.transform.position.y, base.transform.position.z);
						iceMissile.GetComponent<IceMissile>().target = target.transform;
						iceMissile.GetComponent<IceMissile>().OnStart();
					}
					break;
				case DropEffect.frostFiveBrick:
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					InitBall.box_List.Remove(base.gameObject);
					InitBall.boxMaxHp_List.Remove(base.gameObject);
					this.CreateDieEffect(this.child.GetComponent<UnityEngine.Renderer>().material);
					this.CreateDieEffect(this.child.GetComponent<UnityEngine.Renderer>().material);
					if (InitBall.boxMaxHp_List.Count > 0)
					{
						// Five draws are made. A draw that repeats an earlier pick or is not a box
						// is skipped, not retried, so between zero and five missiles launch. With
						// boxMaxHp_List holding one box, all five draws hit it and one missile
						// fires.
						int count = 5;
						System.Collections.Generic.List<UnityEngine.GameObject> targets = new System.Collections.Generic.List<UnityEngine.GameObject>();
						for (int i = 0; i < count; i++)
						{
							UnityEngine.GameObject target = InitBall.boxMaxHp_List[UnityEngine.Random.Range(0, InitBall.boxMaxHp_List.Count)];
							if (!targets.Contains(target) && target.GetComponent<Item>().monster.itemType == ItemType.box)
							{
								targets.Add(target);
							}
						}
						for (int j = 0; j < targets.Count; j++)
						{
							UnityEngine.GameObject iceMissile = MonoSingleton<GameObjectPools>.instance.CreateObject("IceRocket", InitEffect.Instance.dic_Effect["IceBrickEffect"], UnityEngine.Vector3.zero, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(-89f, 0f, 0f)));
							iceMissile.transform.position = new UnityEngine.Vector3(base.transform.position.x, iceMissile.transform.position.y, base.transform.position.z);
							iceMissile.GetComponent<IceMissile>().target = targets[j].transform;
							iceMissile.GetComponent<IceMissile>().OnStart();
						}
					}
					break;
				case DropEffect.bombOneBrick:
					// This branch makes no die effect. Its three-try selection is the same as
					// frostOneBrick's, including the early return from the setter.
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					InitBall.box_List.Remove(base.gameObject);
					InitBall.boxMaxHp_List.Remove(base.gameObject);
					{
						UnityEngine.GameObject target = null;
						int tries = 0;
						while (true)
						{
							tries++;
							if (InitBall.boxMaxHp_List.Count <= 0)
							{
								return;
							}
							target = InitBall.boxMaxHp_List[UnityEngine.Random.Range(0, InitBall.boxMaxHp_List.Count)];
							if (!target.GetComponent<Item>().monster.miss && target.GetComponent<Item>().monster.itemType == ItemType.box)
							{
								break;
							}
							if (tries == 3)
							{
								return;
							}
						}
						// The rocket is placed at the prefab's own position, then moved to this
						// item's x and z at the prefab's height.
						UnityEngine.GameObject rocket = MonoSingleton<GameObjectPools>.instance.CreateObject("rocket", InitEffect.Instance.dic_Effect["RocketEffect"], InitEffect.Instance.dic_Effect["RocketEffect"].transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(-89f, 0f, 0f)));
						rocket.transform.position = new UnityEngine.Vector3(base.transform.position.x, rocket.transform.position.y, base.transform.position.z);
						rocket.GetComponent<Missile>().target = target.transform;
						rocket.GetComponent<Missile>().OnStart();
						// The Aim marker follows the same target. The rocket holds a reference to
						// it as aim, and the marker is shown only after its OnStart.
						UnityEngine.GameObject aim = MonoSingleton<GameObjectPools>.instance.CreateObject("Aim", InitEffect.Instance.dic_Effect["Aim"], base.transform.position, UnityEngine.Quaternion.Euler(90f, 0f, 0f));
						aim.GetComponent<AimAni>().target = target.transform;
						rocket.GetComponent<Missile>().aim = aim;
						aim.GetComponent<AimAni>().OnStart();
						aim.SetActive(true);
					}
					break;
				case DropEffect.bombFiveBrick:
				{
					// targets is declared outside the count check, so an empty boxMaxHp_List
					// yields an empty list and the loop below fires no rockets.
					int count = 5;
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					InitBall.box_List.Remove(base.gameObject);
					InitBall.boxMaxHp_List.Remove(base.gameObject);
					System.Collections.Generic.List<UnityEngine.GameObject> targets = new System.Collections.Generic.List<UnityEngine.GameObject>();
					if (InitBall.boxMaxHp_List.Count > 0)
					{
						for (int k = 0; k < count; k++)
						{
							UnityEngine.GameObject target = InitBall.boxMaxHp_List[UnityEngine.Random.Range(0, InitBall.boxMaxHp_List.Count)];
							if (!targets.Contains(target) && target.GetComponent<Item>().monster.itemType == ItemType.box)
							{
								targets.Add(target);
							}
						}
					}
					for (int l = 0; l < targets.Count; l++)
					{
						UnityEngine.GameObject rocket = MonoSingleton<GameObjectPools>.instance.CreateObject("rocket", InitEffect.Instance.dic_Effect["RocketEffect"], InitEffect.Instance.dic_Effect["RocketEffect"].transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(-89f, 0f, 0f)));
						rocket.transform.position = new UnityEngine.Vector3(base.transform.position.x, rocket.transform.position.y, base.transform.position.z);
						rocket.GetComponent<Missile>().target = targets[l].transform;
						rocket.GetComponent<Missile>().OnStart();
						UnityEngine.GameObject aim = MonoSingleton<GameObjectPools>.instance.CreateObject("Aim", InitEffect.Instance.dic_Effect["Aim"], base.transform.position, UnityEngine.Quaternion.Euler(90f, 0f, 0f));
						aim.GetComponent<AimAni>().target = targets[l].transform;
						rocket.GetComponent<Missile>().aim = aim;
						aim.GetComponent<AimAni>().OnStart();
						aim.SetActive(true);
					}
					break;
				}
				// The laser set depends on where the item sits. In column 0 no left laser is made,
				// in column 11 no right one. On row 14 the forward laser is left out, and on row
				// 29 the back one. Any other column gets all four, at height 0.2 instead of 0.3.
				// Each LaserBrick gets only a position and a dir here.
				case DropEffect.removeRowAndColBrick:
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					InitBall.box_List.Remove(base.gameObject);
					InitBall.boxMaxHp_List.Remove(base.gameObject);
					if (this.m_col == 0)
					{
						if (this.m_row == 14)
						{
							UnityEngine.GameObject laserRight = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserRight.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserRight.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.right;
							UnityEngine.GameObject laserBack = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserBack.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserBack.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.back;
						}
						else if (this.m_row == 29)
						{
							UnityEngine.GameObject laserRight = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserRight.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserRight.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.right;
							UnityEngine.GameObject laserForward = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserForward.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserForward.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.forward;
						}
						else
						{
							UnityEngine.GameObject laserRight = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserRight.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserRight.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.right;
							UnityEngine.GameObject laserForward = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserForward.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserForward.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.forward;
							UnityEngine.GameObject laserBack = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserBack.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserBack.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.back;
						}
					}
					else if (this.m_col == 11)
					{
						if (this.m_row == 14)
						{
							UnityEngine.GameObject laserLeft = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserLeft.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserLeft.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.left;
							UnityEngine.GameObject laserBack = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserBack.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserBack.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.back;
						}
						else if (this.m_row == 29)
						{
							UnityEngine.GameObject laserLeft = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserLeft.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserLeft.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.left;
							UnityEngine.GameObject laserForward = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserForward.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserForward.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.forward;
						}
						else
						{
							UnityEngine.GameObject laserForward = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserForward.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserForward.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.forward;
							UnityEngine.GameObject laserBack = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserBack.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserBack.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.back;
							UnityEngine.GameObject laserLeft = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
							laserLeft.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
							laserLeft.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.left;
						}
					}
					else
					{
						UnityEngine.GameObject laserForward = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserForward.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserForward.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.forward;
						UnityEngine.GameObject laserBack = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserBack.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserBack.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.back;
						UnityEngine.GameObject laserLeft = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserLeft.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserLeft.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.left;
						UnityEngine.GameObject laserRight = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserRight.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserRight.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.right;
					}
					// The row is cleared across columns 0 to col - 1. Setting HP = 0 runs each
					// victim's own death switch, so a laser brick in the row sets off its own
					// lasers. This item is skipped because isPartInGmae was cleared above.
					for (int m = 0; m < this.col; m++)
					{
						if (InitBall.instance.all_Item[this.m_row, m] != null && InitBall.instance.all_Item[this.m_row, m].GetComponent<Item>().isPartInGmae)
						{
							InitBall.instance.all_Item[this.m_row, m].GetComponent<Item>().HP = 0;
						}
					}
					// A fifth laser is spawned turned by (90, 90, 0). It gets no dir and is only
					// placed 0.3 above the item.
					MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(90f, 90f, 0f))).transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.3f, 0f);
					// Only rows 13 to 28 of this column are cleared; the loop stops before row 29.
					for (int n = 13; n < 29; n++)
					{
						if (InitBall.instance.all_Item[n, this.m_col] != null && InitBall.instance.all_Item[n, this.m_col].GetComponent<Item>().isPartInGmae)
						{
							InitBall.instance.all_Item[n, this.m_col].GetComponent<Item>().HP = 0;
						}
					}
					// The row and column kills above score first, so this brick's own count comes
					// after theirs and is multiplied by a larger number.
					GameManager.Instance.endOfTurn_Count++;
					GameManager.Instance.endOfTurn_Score += GameManager.Instance.endOfTurn_Count * 10;
					GameManager.Instance.IncreaseScore();
					break;
				case DropEffect.removeRowBrick:
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					InitBall.box_List.Remove(base.gameObject);
					InitBall.boxMaxHp_List.Remove(base.gameObject);
					// Column 0 fires only right and column 11 only left. Any other column fires
					// both ways.
					if (this.m_col == 0)
					{
						UnityEngine.GameObject laserRight = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserRight.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserRight.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.right;
						UnityEngine.Debug.Log("Right");
					}
					else if (this.m_col == 11)
					{
						UnityEngine.GameObject laserLeft = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserLeft.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserLeft.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.left;
						UnityEngine.Debug.Log("left");
					}
					else
					{
						UnityEngine.GameObject laserRight = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserRight.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserRight.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.right;
						UnityEngine.GameObject laserLeft = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserLeft.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserLeft.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.left;
					}
					for (int m = 0; m < this.col; m++)
					{
						if (InitBall.instance.all_Item[this.m_row, m] != null && InitBall.instance.all_Item[this.m_row, m].GetComponent<Item>().isPartInGmae)
						{
							InitBall.instance.all_Item[this.m_row, m].GetComponent<Item>().HP = 0;
						}
					}
					GameManager.Instance.endOfTurn_Count++;
					GameManager.Instance.endOfTurn_Score += GameManager.Instance.endOfTurn_Count * 10;
					GameManager.Instance.IncreaseScore();
					break;
				case DropEffect.removeColBrick:
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					InitBall.box_List.Remove(base.gameObject);
					InitBall.boxMaxHp_List.Remove(base.gameObject);
					// Row 14 fires only back and row 29 only forward. Any other row fires both
					// ways.
					if (this.m_row == 14)
					{
						UnityEngine.GameObject laserBack = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserBack.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserBack.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.back;
					}
					else if (this.m_row == 29)
					{
						UnityEngine.GameObject laserForward = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserForward.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserForward.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.forward;
					}
					else
					{
						UnityEngine.GameObject laserBack = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserBack.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserBack.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.back;
						UnityEngine.GameObject laserForward = MonoSingleton<GameObjectPools>.instance.CreateObject("LaserBrickcol", InitEffect.Instance.dic_Effect["LaserBrickcol"], InitEffect.Instance.dic_Effect["LaserBrickcol"].transform.position, UnityEngine.Quaternion.identity);
						laserForward.transform.position = base.transform.position + new UnityEngine.Vector3(0f, 0.2f, 0f);
						laserForward.GetComponent<LaserBrick>().dir = UnityEngine.Vector3.forward;
					}
					for (int n = 13; n < 29; n++)
					{
						if (InitBall.instance.all_Item[n, this.m_col] != null && InitBall.instance.all_Item[n, this.m_col].GetComponent<Item>().isPartInGmae)
						{
							InitBall.instance.all_Item[n, this.m_col].GetComponent<Item>().HP = 0;
						}
					}
					GameManager.Instance.endOfTurn_Count++;
					GameManager.Instance.endOfTurn_Score += GameManager.Instance.endOfTurn_Count * 10;
					GameManager.Instance.IncreaseScore();
					break;
				case DropEffect.round:
					// The lists are pruned only when monster.affect is set, but the item is hidden
					// either way. This branch adds no score.
					if (this.monster.affect)
					{
						InitBall.box_List.Remove(base.gameObject);
						InitBall.boxMaxHp_List.Remove(base.gameObject);
					}
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					{
						// A Bomb prefab is loaded from Resources, placed 0.5 above the item, and
						// destroyed after 2 seconds. The pool's Callback is given this cell, the
						// grid size and 0.3.
						UnityEngine.GameObject bomb = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(UnityEngine.Resources.Load<UnityEngine.GameObject>("Bomb/Bomb"), base.transform.position + new UnityEngine.Vector3(0f, 0.5f, 0f), UnityEngine.Quaternion.identity, null);
						VideoMgr.Instance.PlayVideoAll("炸弹", 1f);
						UnityEngine.Object.Destroy(bomb, 2f);
						MonoSingleton<GameObjectPools>.instance.Callback(this.m_row, this.m_col, this.row, this.col, 0.3f);
						break;
					}
				case DropEffect.removeAll:
					// This branch adds no score; InitBall.HideAllMonster handles the rest of the
					// board.
					base.gameObject.SetActive(false);
					this.isPartInGmae = false;
					InitBall.box_List.Remove(base.gameObject);
					InitBall.boxMaxHp_List.Remove(base.gameObject);
					InitBall.instance.HideAllMonster();
					break;
				}
				// It is reached after every death branch except the early returns in the random
				// target searches.
				MonoSingleton<GameObjectPools>.instance.StartcoroutineJudgeGameWon();
			}
			// The text is refreshed for every write to a non-miss item, including positive values,
			// so plain damage updates the number.
			this.hp_Text.text = this.HP.ToString();
		}
	}

	/// <summary>
	/// Each of the eight neighbours of (row, col) inside [0, this.row) × [0, this.col) that is
	/// still isPartInGmae is passed to LittleBomb. The bare GameObject tests use Unity's bool
	/// conversion, which is false for null and for destroyed objects. For cell (0, 0), only (0, 1),
	/// (1, 0) and (1, 1) are checked.
	/// </summary>
	public void JudgeCanHide(int row, int col)
	{
		if (row - 1 >= 0 && col - 1 >= 0 && InitBall.instance.all_Item[row - 1, col - 1])
		{
			if (InitBall.instance.all_Item[row - 1, col - 1].GetComponent<Item>().isPartInGmae)
			{
				this.LittleBomb(InitBall.instance.all_Item[row - 1, col - 1]);
			}
		}
		if (row - 1 >= 0 && InitBall.instance.all_Item[row - 1, col])
		{
			if (InitBall.instance.all_Item[row - 1, col].GetComponent<Item>().isPartInGmae)
			{
				this.LittleBomb(InitBall.instance.all_Item[row - 1, col]);
			}
		}
		if (row - 1 >= 0 && col + 1 < this.col && InitBall.instance.all_Item[row - 1, col + 1])
		{
			if (InitBall.instance.all_Item[row - 1, col + 1].GetComponent<Item>().isPartInGmae)
			{
				this.LittleBomb(InitBall.instance.all_Item[row - 1, col + 1]);
			}
		}
		if (col - 1 >= 0 && InitBall.instance.all_Item[row, col - 1])
		{
			if (InitBall.instance.all_Item[row, col - 1].GetComponent<Item>().isPartInGmae)
			{
				this.LittleBomb(InitBall.instance.all_Item[row, col - 1]);
			}
		}
		if (col + 1 < this.col && InitBall.instance.all_Item[row, col + 1])
		{
			if (InitBall.instance.all_Item[row, col + 1].GetComponent<Item>().isPartInGmae)
			{
				this.LittleBomb(InitBall.instance.all_Item[row, col + 1]);
			}
		}
		if (row + 1 < this.row && col - 1 >= 0 && InitBall.instance.all_Item[row + 1, col - 1])
		{
			if (InitBall.instance.all_Item[row + 1, col - 1].GetComponent<Item>().isPartInGmae)
			{
				this.LittleBomb(InitBall.instance.all_Item[row + 1, col - 1]);
			}
		}
		if (row + 1 < this.row && InitBall.instance.all_Item[row + 1, col])
		{
			if (InitBall.instance.all_Item[row + 1, col].GetComponent<Item>().isPartInGmae)
			{
				this.LittleBomb(InitBall.instance.all_Item[row + 1, col]);
			}
		}
		if (row + 1 < this.row && col + 1 < this.col && InitBall.instance.all_Item[row + 1, col + 1])
		{
			if (InitBall.instance.all_Item[row + 1, col + 1].GetComponent<Item>().isPartInGmae)
			{
				this.LittleBomb(InitBall.instance.all_Item[row + 1, col + 1]);
			}
		}
	}

	/// <summary>
	/// Miss items and add-ball items survive the blast. Any other neighbour is hidden first and
	/// then set to HP = 0. That write runs its death switch, but for DropEffect.no the activeSelf
	/// test then fails, so the die effect and score come only from the lines below. List.Remove
	/// returns false when the item is already gone, so removing it again is harmless.
	/// </summary>
	private void LittleBomb(UnityEngine.GameObject obj)
	{
		if (obj.GetComponent<Item>().monster.miss)
		{
			return;
		}
		if (obj.GetComponent<Item>().monster.itemType == ItemType.addBallOne || obj.GetComponent<Item>().monster.itemType == ItemType.addBallTwo || obj.GetComponent<Item>().monster.itemType == ItemType.addBallThree)
		{
			UnityEngine.Debug.Log("假球炸毁");
			return;
		}
		obj.SetActive(false);
		obj.GetComponent<Item>().HP = 0;
		obj.GetComponent<Item>().isPartInGmae = false;
		if (obj.tag.Equals("box") || obj.tag.Equals("Triangle"))
		{
			// Only box and Triangle tags get particles. The tint comes from the neighbour's child
			// 1, the same slot Awake stores as child.
			obj.GetComponent<Item>().CreateDieEffect(obj.transform.GetChild(1).GetComponent<UnityEngine.Renderer>().material);
		}
		GameManager.Instance.endOfTurn_Count++;
		GameManager.Instance.endOfTurn_Score += GameManager.Instance.endOfTurn_Count * 10;
		GameManager.Instance.IncreaseScore();
		InitBall.box_List.Remove(obj);
		InitBall.boxMaxHp_List.Remove(obj);
	}

	/// <summary>
	/// Runs on GameManager.activatedNext. For add-ball items, isCanAddBall is set only by the HP
	/// setter's death branch, and it is cleared here so the balls are granted once. The three
	/// branches do the same thing.
	/// </summary>
	private void AddBall()
	{
		if (this.monster.dropEffect == DropEffect.addOneBall && this.isCanAddBall)
		{
			this.AddBallTextNum();
			if (base.gameObject.activeInHierarchy)
			{
				base.gameObject.SetActive(false);
				this.isPartInGmae = false;
			}
			this.isCanAddBall = false;
		}
		else if (this.monster.dropEffect == DropEffect.addtwoBall && this.isCanAddBall)
		{
			this.AddBallTextNum();
			if (base.gameObject.activeInHierarchy)
			{
				base.gameObject.SetActive(false);
				this.isPartInGmae = false;
			}
			this.isCanAddBall = false;
		}
		else if (this.monster.dropEffect == DropEffect.addThreeBall && this.isCanAddBall)
		{
			this.AddBallTextNum();
			if (base.gameObject.activeInHierarchy)
			{
				base.gameObject.SetActive(false);
				this.isPartInGmae = false;
			}
			this.isCanAddBall = false;
		}
		// Items that vanish on activatedNext hide once nextEndOfTurn is set, which
		// CollideFlashFunc does for laser and disOrder hits.
		if (this.monster.disapperWay == DisapperWay.activatedNext && this.nextEndOfTurn && base.gameObject.activeInHierarchy)
		{
			base.gameObject.SetActive(false);
			this.isPartInGmae = false;
		}
	}

	/// <summary>
	/// The number of balls comes from the TextMesh on child 2, so that text must parse as an
	/// integer; int.Parse throws on anything else. With the text "3", three pooled balls spawn at
	/// ori_Pos, each is added to ball_List, and UpdateBallCount is called with the new length after
	/// each one.
	/// </summary>
	private void AddBallTextNum()
	{
		int count = int.Parse(base.transform.GetChild(2).GetComponent<UnityEngine.TextMesh>().text);
		for (int i = 0; i < count; i++)
		{
			UnityEngine.GameObject ball = MonoSingleton<GameObjectPools>.instance.CreateObject("Ball", GameManager.Instance.ball_Prefab.gameObject, GameManager.Instance.ori_Pos.position, UnityEngine.Quaternion.identity);
			GameManager.Instance.ball_List.Add(ball.GetComponent<ShootPellet>());
			GameManager.Instance.UpdateBallCount(GameManager.Instance.ball_List.Count);
		}
		GameManager.Instance.ChangeBallSkin();
		// In WUJIN mode ball_Count also rises by the same count.
		if (InitBall.instance.WUJIN)
		{
			GameManager.Instance.ball_Count += count;
		}
	}

	/// <summary>
	/// The prefab must keep its child order: child 0 is the HP TextMesh, child 1 is the body, and
	/// child 2 is used by AddBallTextNum and devour. Reading Renderer.material gives this item its
	/// own material instance, so fading txtMat changes only this text.
	/// </summary>
	private void Awake()
	{
		this.hp_Text = base.transform.GetChild(0).GetComponent<UnityEngine.TextMesh>();
		this.txtMat = this.hp_Text.GetComponent<UnityEngine.Renderer>().material;
		this.child = base.transform.GetChild(1).gameObject;
		this.flickerBox = this.child.GetComponent<FlickerBox>();
		this.judgeCanIsDrop = new JudgeCanIsDrop();
		// GameManager.Instance must exist when this Awake runs, or these subscriptions fail.
		GameManager.Instance.DropEvent += this.Box_Drop;
		GameManager.Instance.activatedNext += this.AddBall;
		GameManager.Instance.ObstacleBrickEvent += this.OnRestartJudge;
	}

	/// <summary>
	/// The same three handlers are removed here. Hiding an item does not remove them, so a hidden
	/// pooled item still gets DropEvent; Box_Drop moves only items with isPartInGmae set.
	/// </summary>
	private void OnDestroy()
	{
		GameManager.Instance.DropEvent -= this.Box_Drop;
		GameManager.Instance.activatedNext -= this.AddBall;
		GameManager.Instance.ObstacleBrickEvent -= this.OnRestartJudge;
	}

	public void OnStart()
	{
		this.IsSHowHP();
		// hp is set directly, not through HP, so a spawn-time value at or below zero does not run
		// the death switch.
		this.hp = this.monster.hp;
		this.hp_Text.text = this.HP.ToString();
		// A trigger collider reports contacts but does not physically block bodies, so a one-hit
		// item does not stop a ball.
		if (this.hp == 1 && base.gameObject.GetComponent<UnityEngine.Collider>() != null)
		{
			base.gameObject.GetComponent<UnityEngine.Collider>().isTrigger = true;
		}
		// Only box and Triangle items get the colour flags and the paused text-shake sequence.
		if (base.transform.CompareTag("box") || base.transform.CompareTag("Triangle"))
		{
			this.changeColor = true;
			this.isChangeColor = true;
			this.BoxShake();
		}
		this.isDrop = this.monster.drop;
		this.isObstacle = this.monster.stopDrop;
		// For CrashEffect.order the fire point and its parent are found by a fixed child path.
		// CollideFlashFunc needs both to be present.
		if (this.monster.crashEffect == CrashEffect.order)
		{
			this.childFirePos = base.transform.Find("8_sprotate/8_Mesh/firePos");
			this.parent = base.transform.Find("8_sprotate/8_Mesh");
		}
		// In WUJIN mode add-ball items get hp 1 through the setter, which also updates the text.
		// The laser crash effects set the field directly, so their text keeps showing monster.hp.
		if (InitBall.instance.WUJIN)
		{
			switch (this.monster.dropEffect)
			{
			case DropEffect.addOneBall:
				this.HP = 1;
				break;
			case DropEffect.addtwoBall:
				this.HP = 1;
				break;
			case DropEffect.addThreeBall:
				this.HP = 1;
				break;
			}
			switch (this.monster.crashEffect)
			{
			case CrashEffect.singleLineRow:
				this.hp = 1;
				return;
			case CrashEffect.singleLineCol:
				this.hp = 1;
				return;
			case CrashEffect.corss:
				this.hp = 1;
				return;
			case CrashEffect.order:
				this.childFirePos = base.transform.Find("8_sprotate/8_Mesh/firePos");
				this.parent = base.transform.Find("8_sprotate/8_Mesh");
				return;
			}
		}
	}

	/// <summary>
	/// Multi-cell items register with judgeCanIsDrop by shape: a one-row item of N columns goes to
	/// Addrow1colPos with N, a one-column item of N rows goes to AddCol1RowPos with N, and 2 × 2
	/// has its own call. Single-cell and Area.no items register nothing.
	/// </summary>
	public void OnEndStart()
	{
		switch (this.monster.area)
		{
		case Area.row1col2:
			this.judgeCanIsDrop.Addrow1colPos(base.gameObject, 2);
			return;
		case Area.row1col3:
			this.judgeCanIsDrop.Addrow1colPos(base.gameObject, 3);
			return;
		case Area.row1col4:
			this.judgeCanIsDrop.Addrow1colPos(base.gameObject, 4);
			return;
		case Area.row1col5:
			this.judgeCanIsDrop.Addrow1colPos(base.gameObject, 5);
			return;
		case Area.row2col1:
			this.judgeCanIsDrop.AddCol1RowPos(base.gameObject, 2);
			return;
		case Area.row2col2:
			this.judgeCanIsDrop.Addrow2col2Pos(base.gameObject);
			return;
		case Area.row3col1:
			this.judgeCanIsDrop.AddCol1RowPos(base.gameObject, 3);
			return;
		case Area.row4col1:
			this.judgeCanIsDrop.AddCol1RowPos(base.gameObject, 4);
			return;
		case Area.row5col1:
			this.judgeCanIsDrop.AddCol1RowPos(base.gameObject, 5);
			return;
		}
	}

	/// <summary>
	/// Runs on GameManager.ObstacleBrickEvent. Only three shapes are judged, and only row1col1 also
	/// requires isPartInGmae.
	/// </summary>
	public void OnRestartJudge()
	{
		switch (this.monster.area)
		{
		case Area.row1col1:
			if (!this.isDrop && this.isPartInGmae)
			{
				this.judgeCanIsDrop.JudgeMySelfStaterow1col1(base.gameObject, 2);
			}
			break;
		case Area.row1col2:
			if (!this.isDrop)
			{
				this.judgeCanIsDrop.JudgeMySelfStaterow1col2(base.gameObject, 3);
			}
			break;
		case Area.row2col2:
			this.judgeCanIsDrop.JudgeMySelfStaterow2col2(base.gameObject, 3);
			break;
		}
	}

	public void OnDropComplete()
	{
		// The test uses &&, so an item that is inactive but still isPartInGmae registers again.
		if (!base.gameObject.activeInHierarchy && !this.isPartInGmae)
		{
			return;
		}
		this.OnEndStart();
	}

	/// <summary>
	/// A removeAll item always hides its HP text, whatever monster.hpShow says.
	/// </summary>
	public void IsSHowHP()
	{
		Util.SetGameObjectState(this.hp_Text.gameObject, this.monster.hpShow);
		if (this.monster.dropEffect == DropEffect.removeAll)
		{
			Util.SetGameObjectState(this.hp_Text.gameObject, false);
		}
	}

	public void IsShowHp(bool isShow)
	{
		Util.SetGameObjectState(this.hp_Text.gameObject, isShow);
	}

	/// <summary>
	/// The material table is chosen by item type and indexed by SetColor's band. ironCloseBox uses
	/// the single mat_Close whatever its HP, and types not listed keep their current material. A
	/// band missing from a table makes the Dictionary indexer throw.
	/// </summary>
	public void BoxChangeColor(UnityEngine.GameObject target, int maxHp, int current)
	{
		switch (this.monster.itemType)
		{
		case ItemType.box:
		case ItemType.row1Col2:
		case ItemType.row2Col1:
		case ItemType.row1Col3:
		case ItemType.row3Col1:
		case ItemType.row1Col4:
		case ItemType.row4Col1:
		case ItemType.row1Col5:
		case ItemType.row5Col1:
		case ItemType.box22:
		case ItemType.crossLaserBox:
		case ItemType.rowLaserBox:
		case ItemType.colLaserBox:
		case ItemType.leftBottomTriangle:
		case ItemType.leftTopTriangle:
		case ItemType.rightBottomTriangle:
		case ItemType.rightTopTriangle:
			target.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.mat_Dic[this.SetColor(maxHp, current, 0.2f)];
			break;
		case ItemType.fixedBox:
			target.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.fixedBrick_Dic[this.SetColor(maxHp, current, 0.2f)];
			break;
		case ItemType.ironOpenBox:
			target.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.ironBrick_Dic[this.SetColor(maxHp, current, 0.2f)];
			break;
		case ItemType.ironCloseBox:
			target.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.mat_Close;
			break;
		case ItemType.iceAllBrick:
			target.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.iceAllBrick_Dic[this.SetColor(maxHp, current, 0.2f)];
			break;
		case ItemType.iceHalfBrick:
			target.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.iceHalfBrick_Dic[this.SetColor(maxHp, current, 0.2f)];
			break;
		case ItemType.iceTinyBrick:
			target.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.iceTinyBrick_Dic[this.SetColor(maxHp, current, 0.2f)];
			break;
		}
	}

	/// <summary>
	/// Called from Box_Drop on each drop. Each listed type replaces monster with a fixed
	/// monster_Dic entry through IceBrick, which also resets isDrop, isObstacle and HP text
	/// visibility; hp itself stays the same. iceCanChange starts true and is set true again here,
	/// so in this code the ice types change on every call.
	/// </summary>
	public void ChangeIronBox()
	{
		switch (this.monster.itemType)
		{
		case ItemType.ironOpenBox:
			this.monster = this.IceBrick(44);
			break;
		case ItemType.ironCloseBox:
			this.monster = this.IceBrick(45);
			break;
		case ItemType.iceAllBrick:
			if (this.iceCanChange)
			{
				this.monster = this.IceBrick(47);
				this.changeColor = true;
			}
			this.iceCanChange = true;
			break;
		case ItemType.iceHalfBrick:
			if (this.iceCanChange)
			{
				this.monster = this.IceBrick(48);
				this.changeColor = true;
			}
			this.iceCanChange = true;
			break;
		case ItemType.iceTinyBrick:
			if (this.iceCanChange)
			{
				this.monster = this.IceBrick(17);
				this.changeColor = true;
			}
			this.iceCanChange = true;
			break;
		}
	}

	/// <summary>
	/// HP is split into bands of max_Hp × ration. With the default 0.2 and max_Hp 50 the limits are
	/// 10, 20, 30 and 40, so current 25 falls in (20, 30] and is blue. Zero or negative HP is
	/// yellow. With max_Hp 0, any positive HP is red.
	/// </summary>
	public Mat SetColor(int max_Hp, int currentHp, float ration = 0.2f)
	{
		Mat result = Mat.blue;
		if (currentHp <= max_Hp * ration)
		{
			result = Mat.yellow;
		}
		else if (currentHp > max_Hp * ration && currentHp <= max_Hp * ration * 2f)
		{
			result = Mat.green;
		}
		else if (currentHp > max_Hp * ration * 2f && currentHp <= max_Hp * ration * 3f)
		{
			result = Mat.blue;
		}
		else if (currentHp > max_Hp * ration * 3f && currentHp <= max_Hp * ration * 4f)
		{
			result = Mat.violet;
		}
		else if (currentHp > max_Hp * ration * 4f)
		{
			result = Mat.red;
		}
		return result;
	}

	/// <summary>
	/// Runs on GameManager.DropEvent. The order of steps is fixed: reset the flash state, check for
	/// failure, move the item, change its type, then reset dropGrid. The move uses the isDrop value
	/// from before this turn's Area.no reset.
	/// </summary>
	private void Box_Drop(float dis = 0.26f)
	{
		// Clearing flashObj and setting isFlashBrick again makes BoutBrickFunc pick new targets
		// after each drop.
		this.flashObj.Clear();
		this.isFlashBrick = true;
		// While the warning is shown, the drop ends the game: time scale goes back to 1, gameFail
		// is set, and nothing moves.
		if (GameManager.Instance.isDisPlayWaring)
		{
			UnityEngine.Time.timeScale = 1f;
			GameManager.Instance.gameFail = true;
			UnityEngine.Debug.Log("失败");
			return;
		}
		if (this.isDrop && this.isPartInGmae)
		{
			// m_row + dropGrid must be a valid row of all_Item. For example, row 20 with dropGrid
			// 1 writes cell (21, c). Cell (20, c) is cleared only if it still holds this object,
			// because an item above may already have moved into it.
			this.m_row += this.dropGrid;
			InitBall.instance.all_Item[this.m_row, this.m_col] = base.gameObject;
			if (InitBall.instance.all_Item[this.m_row - this.dropGrid, this.m_col] != null && InitBall.instance.all_Item[this.m_row - this.dropGrid, this.m_col].Equals(base.gameObject))
			{
				InitBall.instance.all_Item[this.m_row - this.dropGrid, this.m_col] = null;
			}
			this.TwDropAni(0.26f);
		}
		this.ChangeIronBox();
		switch (this.monster.area)
		{
		// Single-cell items are made to fall again every turn, and isFlagJudge is cleared so
		// DetectionFrontItem can stop them again. Every listed shape resets dropGrid to 1.
		case Area.no:
			this.isDrop = true;
			this.isObstacle = false;
			this.isFlagJudge = false;
			this.dropGrid = 1;
			break;
		case Area.row1col1:
			this.dropGrid = 1;
			break;
		case Area.row1col2:
			this.dropGrid = 1;
			break;
		case Area.row1col3:
			this.dropGrid = 1;
			break;
		case Area.row1col4:
			this.dropGrid = 1;
			break;
		case Area.row1col5:
			this.dropGrid = 1;
			break;
		case Area.row2col1:
			this.dropGrid = 1;
			break;
		case Area.row2col2:
			this.dropGrid = 1;
			break;
		case Area.row3col1:
			this.dropGrid = 1;
			break;
		case Area.row4col1:
			this.dropGrid = 1;
			break;
		case Area.row5col1:
			this.dropGrid = 1;
			break;
		}
	}

	private void TwDropAni(float dis = 0.26f)
	{
		// The item slides to y 0 and moves back in z by dis × dropGrid. For example, 0.26 × 1 =
		// 0.26 units over 0.3 s. OnDropComplete runs when the slide ends.
		base.gameObject.transform.DOMove(new UnityEngine.Vector3(base.gameObject.transform.position.x, 0f, base.gameObject.transform.position.z - dis * this.dropGrid), 0.3f).SetEase(Ease.InOutSine).OnComplete(this.OnDropComplete);
	}

	/// <summary>
	/// The sequence shrinks the HP text to scale -0.005 over 0.1 s. Joined with it, the text fades
	/// to alpha 0.02 over 0.15 s after a 0.04 s delay. SetUpdate(true) runs it on unscaled time, so
	/// a change to Time.timeScale does not slow it. SetAutoKill(false) keeps it alive to replay,
	/// and it stays paused until played.
	/// </summary>
	private void BoxShake()
	{
		// A pooled item reset again drops the sequence it built before.
		this.sequeue?.Kill();
		this.sequeue = DOTween.Sequence();
		this.sequeue.Append(this.hp_Text.transform.DOScale(-0.005f, 0.1f).SetLoops(1, LoopType.Restart)).SetUpdate(true);
		this.sequeue.Join(this.txtMat.DOFade(0.02f, 0.15f).SetDelay(0.04f).SetLoops(1, LoopType.Restart).OnComplete(this.OnCompleteTxtHp)).SetUpdate(true);
		this.sequeue.SetAutoKill(false);
		this.sequeue.Pause();
	}

	/// <summary>
	/// The HP text's size and alpha are restored after the fade. The resting scales are negative,
	/// like the shrink target, and a fade with duration 0 sets alpha 1 at once.
	/// </summary>
	private void OnCompleteTxtHp()
	{
		if (base.transform.CompareTag("box"))
		{
			this.hp_Text.transform.localScale = new UnityEngine.Vector3(-0.003786f, -0.003786f, -0.003786f);
			this.txtMat.DOFade(1f, 0f);
		}
		else if (base.transform.CompareTag("Triangle"))
		{
			this.hp_Text.transform.localScale = new UnityEngine.Vector3(-0.00343f, -0.00343f, -0.00343f);
			this.txtMat.DOFade(1f, 0f);
		}
	}

	public void BoxShakePlay()
	{
		// The flicker flag is cleared only when the body has a FlickerBox, that flag is set, and
		// the item uses colour changes. This method does not play the shake sequence.
		if (this.flickerBox != null && this.flickerBox.ischange && this.changeColor)
		{
			this.flickerBox.ischange = false;
		}
	}

	/// <summary>
	/// Unity appends " (Instance)" to the name of a material read through Renderer.material. That
	/// is why the body's five coloured materials are matched with that suffix. Any other material
	/// passes its own colour to the particles.
	/// </summary>
	private void ChangeParticleColor(UnityEngine.Material mat)
	{
		if (mat.name.Equals("yellow_Box (Instance)"))
		{
			this.color = new UnityEngine.Color(0.9529412f, 0.91764706f, 0.26666668f);
		}
		else if (mat.name.Equals("blue_Box (Instance)"))
		{
			this.color = new UnityEngine.Color(0.45882353f, 0.67058825f, 1f);
		}
		else if (mat.name.Equals("red_Box (Instance)"))
		{
			this.color = new UnityEngine.Color(1f, 0.3254902f, 0.21568628f);
		}
		else if (mat.name.Equals("green_Box (Instance)"))
		{
			this.color = new UnityEngine.Color(0.5764706f, 0.9647059f, 0.10980392f);
		}
		else if (mat.name.Equals("violet_Box (Instance)"))
		{
			this.color = new UnityEngine.Color(0.8392157f, 0.34509805f, 0.8156863f);
		}
		else
		{
			this.color = mat.color;
		}
		// dieEffect must already be set; CreateDieEffect sets it just before this call.
		this.dieEffect.GetComponent<UnityEngine.Renderer>().material.color = this.color;
		this.dieEffect.Play();
	}

	public void CreateDieEffect(UnityEngine.Material mat)
	{
		// The effect comes from Pools, a pool separate from GameObjectPools, keyed by monster.id,
		// and appears 0.35 above the item. It is handed back to the pool after 0.7 s.
		UnityEngine.GameObject effect = MonoSingleton<Pools>.instance.CreateObject(this.monster.id, GameManager.Instance.effect, base.transform.position + new UnityEngine.Vector3(0f, 0.35f, 0f), UnityEngine.Quaternion.identity);
		this.dieEffect = effect.GetComponent<UnityEngine.ParticleSystem>();
		this.ChangeParticleColor(mat);
		MonoSingleton<Pools>.instance.MyDestory(effect, 0.7f);
	}

	/// <summary>
	/// go is the ball that hit this item. The disOrder, order and devour cases need it to carry a
	/// ShootPellet. Each laser hit takes 2 from non-miss, active items through the HP setter. Items
	/// that reach zero run their own death switch, and this item is hit too if it is still active.
	/// </summary>
	public void CollideFlashFunc(UnityEngine.GameObject go)
	{
		switch (this.monster.crashEffect)
		{
		case CrashEffect.singleLineRow:
		{
			this.nextEndOfTurn = true;
			UnityEngine.GameObject rowLaser = MonoSingleton<GameObjectPools>.instance.CreateObject("singeLeLineRow", InitEffect.Instance.dic_Effect["Lasercow"], InitEffect.Instance.dic_Effect["Lasercow"].transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(90f, 0f, 0f)));
			rowLaser.transform.position = new UnityEngine.Vector3(rowLaser.transform.position.x, rowLaser.transform.position.y, base.transform.position.z);
			// GetLongLength(1) is the column count, so the whole of row m_row is swept.
			for (int i = 0; i < (int)InitBall.instance.all_Item.GetLongLength(1); i++)
			{
				if (InitBall.instance.all_Item[this.m_row, i] != null && !InitBall.instance.all_Item[this.m_row, i].GetComponent<Item>().monster.miss && InitBall.instance.all_Item[this.m_row, i].activeSelf)
				{
					InitBall.instance.all_Item[this.m_row, i].GetComponent<Item>().HP -= 2;
				}
			}
			break;
		}
		case CrashEffect.singleLineCol:
		{
			this.nextEndOfTurn = true;
			UnityEngine.GameObject colLaser = MonoSingleton<GameObjectPools>.instance.CreateObject("singeLeLineCol", InitEffect.Instance.dic_Effect["Lasercol"], InitEffect.Instance.dic_Effect["Lasercol"].transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(90f, 90f, 0f)));
			colLaser.transform.position = new UnityEngine.Vector3(base.transform.position.x, colLaser.transform.position.y, colLaser.transform.position.z);
			// The column sweep stops one short of the first dimension. If all_Item has 30 rows,
			// rows 0 to 28 are hit and row 29 is not.
			for (int j = 0; j < (int)InitBall.instance.all_Item.GetLongLength(0) - 1; j++)
			{
				if (InitBall.instance.all_Item[j, this.m_col] != null && !InitBall.instance.all_Item[j, this.m_col].GetComponent<Item>().monster.miss && InitBall.instance.all_Item[j, this.m_col].activeSelf)
				{
					InitBall.instance.all_Item[j, this.m_col].GetComponent<Item>().HP -= 2;
				}
			}
			break;
		}
		case CrashEffect.corss:
		{
			this.nextEndOfTurn = true;
			UnityEngine.GameObject rowLaser = MonoSingleton<GameObjectPools>.instance.CreateObject("singeLeLineRow", InitEffect.Instance.dic_Effect["Lasercow"], InitEffect.Instance.dic_Effect["Lasercow"].transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(90f, 0f, 0f)));
			rowLaser.transform.position = new UnityEngine.Vector3(rowLaser.transform.position.x, rowLaser.transform.position.y, base.transform.position.z);
			for (int k = 0; k < (int)InitBall.instance.all_Item.GetLongLength(1); k++)
			{
				if (InitBall.instance.all_Item[this.m_row, k] != null && !InitBall.instance.all_Item[this.m_row, k].GetComponent<Item>().monster.miss && InitBall.instance.all_Item[this.m_row, k].activeSelf)
				{
					InitBall.instance.all_Item[this.m_row, k].GetComponent<Item>().HP -= 2;
				}
			}
			UnityEngine.GameObject colLaser = MonoSingleton<GameObjectPools>.instance.CreateObject("singeLeLineCol", InitEffect.Instance.dic_Effect["Lasercol"], InitEffect.Instance.dic_Effect["Lasercol"].transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(90f, 90f, 0f)));
			colLaser.transform.position = new UnityEngine.Vector3(base.transform.position.x, colLaser.transform.position.y, colLaser.transform.position.z);
			for (int l = 0; l < (int)InitBall.instance.all_Item.GetLongLength(0) - 1; l++)
			{
				if (InitBall.instance.all_Item[l, this.m_col] != null && !InitBall.instance.all_Item[l, this.m_col].GetComponent<Item>().monster.miss && InitBall.instance.all_Item[l, this.m_col].activeSelf)
				{
					InitBall.instance.all_Item[l, this.m_col].GetComponent<Item>().HP -= 2;
				}
			}
			break;
		}
		case CrashEffect.disOrder:
		{
			this.nextEndOfTurn = true;
			// Random.Range with ints excludes the maximum. side is 0..3, so a bounce is 50/50 left
			// or right, by 30 to 59 degrees from +z.
			int side = UnityEngine.Random.Range(0, 4);
			int angle = UnityEngine.Random.Range(30, 60);
			if (side <= 1)
			{
				go.GetComponent<ShootPellet>().tst_Dir = UnityEngine.Quaternion.AngleAxis(angle, UnityEngine.Vector3.up) * new UnityEngine.Vector3(0f, 0f, 1f);
			}
			else
			{
				go.GetComponent<ShootPellet>().tst_Dir = UnityEngine.Quaternion.AngleAxis(-angle, UnityEngine.Vector3.up) * new UnityEngine.Vector3(0f, 0f, 1f);
			}
			break;
		}
		case CrashEffect.order:
			// The ball is moved to the fire point in world space, flattened to y 0. Its new
			// direction is the world vector from the parent to the fire point, normalized and then
			// passed through this item's TransformDirection.
			this.transformPoint = this.parent.transform.TransformPoint(this.childFirePos.localPosition);
			this.transformPoint.y = 0f;
			go.transform.position = this.transformPoint;
			go.GetComponent<ShootPellet>().tst_Dir = UnityEngine.Vector3.zero;
			go.GetComponent<ShootPellet>().tst_Dir = base.transform.TransformDirection((this.childFirePos.position - this.parent.position).normalized);
			break;
		case CrashEffect.devour:
			// Child 2 is shown, and the ball is told to stop and go back to ori_Pos.
			base.transform.GetChild(2).gameObject.SetActive(true);
			go.GetComponent<ShootPellet>().BallStopDevour(GameManager.Instance.ori_Pos.position);
			break;
		}
	}

	/// <summary>
	/// Only CrashEffect.flash does anything here. On the first call after a drop, 4 to 6 draws are
	/// made, since the int Range leaves out 7. Only boxes and the four triangle types that are not
	/// already picked are kept. Later calls in the same turn reuse flashObj, which is cleared in
	/// Box_Drop.
	/// </summary>
	public void BoutBrickFunc()
	{
		switch (this.monster.crashEffect)
		{
		case CrashEffect.flash:
			if (this.isFlashBrick)
			{
				this.flashCount = UnityEngine.Random.Range(4, 7);
				for (int i = 0; i < this.flashCount; i++)
				{
					UnityEngine.GameObject target = InitBall.boxMaxHp_List[UnityEngine.Random.Range(0, InitBall.boxMaxHp_List.Count)];
					if (!this.flashObj.Contains(target))
					{
						ItemType itemType = target.GetComponent<Item>().monster.itemType;
						if (itemType == ItemType.box)
						{
							this.flashObj.Add(target);
						}
						else
						{
							switch (itemType)
							{
							case ItemType.leftBottomTriangle:
							case ItemType.leftTopTriangle:
							case ItemType.rightBottomTriangle:
							case ItemType.rightTopTriangle:
								this.flashObj.Add(target);
								break;
							}
						}
					}
				}
				this.isFlashBrick = false;
			}
			// With one entry or none left, the method returns before any damage is done this call.
			if (InitBall.boxMaxHp_List.Count <= 1)
			{
				return;
			}
			// One extra round of draws tops up a short list, again without retries. For example,
			// flashCount 5 with 3 kept makes up to 2 more draws.
			if (this.flashCount != this.flashObj.Count)
			{
				int missing = this.flashCount - this.flashObj.Count;
				for (int j = 0; j < missing; j++)
				{
					UnityEngine.GameObject target = InitBall.boxMaxHp_List[UnityEngine.Random.Range(0, InitBall.boxMaxHp_List.Count)];
					if (!this.flashObj.Contains(target))
					{
						ItemType itemType = target.GetComponent<Item>().monster.itemType;
						if (itemType == ItemType.box)
						{
							this.flashObj.Add(target);
						}
						else
						{
							switch (itemType)
							{
							case ItemType.leftBottomTriangle:
							case ItemType.leftTopTriangle:
							case ItemType.rightBottomTriangle:
							case ItemType.rightTopTriangle:
								this.flashObj.Add(target);
								break;
							}
						}
					}
				}
			}
			// Each target loses 2 HP through its setter, which may run its death switch. It is
			// then recoloured against GameManager.maxHp rather than its own maximum, and gets a
			// flash line.
			for (int k = 0; k < this.flashObj.Count; k++)
			{
				this.flashObj[k].GetComponent<Item>().HP -= 2;
				ItemType itemType = this.flashObj[k].GetComponent<Item>().monster.itemType;
				switch (itemType)
				{
				case ItemType.box:
				case ItemType.leftBottomTriangle:
				case ItemType.leftTopTriangle:
				case ItemType.rightBottomTriangle:
				case ItemType.rightTopTriangle:
					this.flashObj[k].GetComponent<Item>().child.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.mat_Dic[this.SetColor(GameManager.Instance.maxHp, this.flashObj[k].GetComponent<Item>().HP, 0.2f)];
					break;
				case ItemType.fixedBox:
					this.flashObj[k].GetComponent<Item>().child.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.fixedBrick_Dic[this.SetColor(GameManager.Instance.maxHp, this.flashObj[k].GetComponent<Item>().HP, 0.2f)];
					break;
				case ItemType.ironOpenBox:
					this.flashObj[k].GetComponent<Item>().child.GetComponent<UnityEngine.Renderer>().material = InitBall.instance.ironBrick_Dic[this.SetColor(GameManager.Instance.maxHp, this.flashObj[k].GetComponent<Item>().HP, 0.2f)];
					break;
				}
				this.CloneFlashEffect(this.flashObj[k]);
				// Dead targets leave flashObj so that later calls this turn stop hitting them.
				if (this.flashObj[k].GetComponent<Item>().HP <= 0)
				{
					this.flashObj.Remove(this.flashObj[k]);
					// The next target has moved into index k.
					k--;
				}
			}
			break;
		}
	}

	private void CloneFlashEffect(UnityEngine.GameObject flashObj)
	{
		// Lines are drawn only while the shared flashEffectCount is at most 50; this method raises
		// it by one each time. The line runs at height 0.3 from this item's body to the target,
		// and is handed back to the pool after 0.05 s.
		if (GameManager.Instance.flashEffectCount <= 50)
		{
			GameManager.Instance.flashEffectCount++;
			UnityEngine.GameObject flashLine = MonoSingleton<GameObjectPools>.instance.CreateObject("brickFlash", InitEffect.Instance.dic_Effect["FlashBrick"], UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity);
			flashLine.GetComponent<UnityEngine.LineRenderer>().SetPosition(0, new UnityEngine.Vector3(this.child.transform.position.x, 0.3f, this.child.transform.position.z));
			flashLine.GetComponent<UnityEngine.LineRenderer>().SetPosition(1, new UnityEngine.Vector3(flashObj.transform.position.x, 0.3f, flashObj.transform.position.z));
			MonoSingleton<GameObjectPools>.instance.MyDestoryFlashEffect(flashLine, 0.05f, 1);
		}
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so this delay follows Time.timeScale.
	/// </summary>
	private System.Collections.IEnumerator DelayHideFlash(float timer, UnityEngine.GameObject go)
	{
		yield return new UnityEngine.WaitForSeconds(timer);
		go.SetActive(false);
	}

	/// <summary>
	/// The cell one row up is checked. If it holds an in-game item that is still dropping, that
	/// item is set as an obstacle, stops dropping, and runs the same check on the cell above it.
	/// The chain stops at row 0, at an empty or out-of-game cell, or at an item already stopped.
	/// For dropping items in rows 5, 4 and 3, calling this on row 5 stops rows 4 and 3, and row 3
	/// then looks at row 2.
	/// </summary>
	public void DetectionFrontItem()
	{
		if (this.m_row - 1 < 0)
		{
			return;
		}
		if (InitBall.instance.all_Item[this.m_row - 1, this.m_col] != null && InitBall.instance.all_Item[this.m_row - 1, this.m_col].GetComponent<Item>().isPartInGmae && !this.isFlagJudge && InitBall.instance.all_Item[this.m_row - 1, this.m_col].GetComponent<Item>().isDrop)
		{
			// isFlagJudge on this item keeps it from stopping its neighbour twice. Box_Drop clears
			// it again only for Area.no items.
			this.isFlagJudge = true;
			InitBall.instance.all_Item[this.m_row - 1, this.m_col].GetComponent<Item>().isObstacle = true;
			InitBall.instance.all_Item[this.m_row - 1, this.m_col].GetComponent<Item>().isDrop = false;
			InitBall.instance.all_Item[this.m_row - 1, this.m_col].GetComponent<Item>().DetectionFrontItem();
		}
	}

	public Monster IceBrick(int id)
	{
		// The id must be a key of monster_Dic, or the Dictionary indexer throws. The caller stores
		// the result; this method only copies the drop flags and HP text visibility from it.
		Monster monster = InitBall.instance.initLevelData.monster_Dic[id];
		this.isObstacle = monster.stopDrop;
		this.isDrop = monster.drop;
		this.IsShowHp(monster.hpShow);
		return monster;
	}

	public void Damage(int damage)
	{
		// The write goes through the HP setter, so a non-miss item at or below zero dies there. A
		// miss item ignores the write, and the block below removes it on any Damage call, whatever
		// the amount.
		this.HP -= damage;
		if (this.monster.miss)
		{
			base.gameObject.SetActive(false);
			this.isPartInGmae = false;
			this.CreateDieEffect(this.child.GetComponent<UnityEngine.Renderer>().material);
			InitBall.box_List.Remove(base.gameObject);
			InitBall.boxMaxHp_List.Remove(base.gameObject);
			GameManager.Instance.endOfTurn_Count++;
			GameManager.Instance.endOfTurn_Score += GameManager.Instance.endOfTurn_Count * 10;
			GameManager.Instance.IncreaseScore();
			MonoSingleton<GameObjectPools>.instance.StartcoroutineJudgeGameWon();
		}
	}

	/// <summary>
	/// The data record that drives this item. ChangeIronBox can replace it during play, and the
	/// item's behaviour changes with it.
	/// </summary>
	public Monster monster;

	public UnityEngine.TextMesh hp_Text;

	public UnityEngine.Material txtMat;

	public UnityEngine.GameObject child;

	public bool isObstacle;

	public bool isDrop;

	private JudgeCanIsDrop judgeCanIsDrop;

	/// <summary>
	/// m_row and m_col give the item's cell in InitBall.instance.all_Item, and Box_Drop keeps the
	/// grid and these fields in step.
	/// </summary>
	public int m_row;

	public int m_col;

	/// <summary>
	/// This flag is set only when an add-ball item dies, and AddBall clears it after granting the
	/// balls.
	/// </summary>
	public bool isCanAddBall;

	public bool isChangeColor;

	public UnityEngine.Transform parent;

	public UnityEngine.Transform childFirePos;

	/// <summary>
	/// A scratch value for the CrashEffect.order hit, reused on every collision.
	/// </summary>
	public UnityEngine.Vector3 transformPoint;

	private Tweener tweener;

	private Sequence sequeue;

	public FlickerBox flickerBox;

	public bool changeColor;

	public UnityEngine.ParticleSystem dieEffect;

	public UnityEngine.Color color;

	/// <summary>
	/// This flag is cleared whenever the item dies or is hidden. The row and column clears,
	/// JudgeCanHide, DetectionFrontItem and Box_Drop skip items that do not have it.
	/// </summary>
	public bool isPartInGmae = true;

	/// <summary>
	/// CollideFlashFunc sets this flag, and AddBall reads it for items that vanish on
	/// activatedNext.
	/// </summary>
	public bool nextEndOfTurn;

	public int hp = 1;

	/// <summary>
	/// The grid size is copied from UtilPath when the object is made. It bounds JudgeCanHide and
	/// the row clear loops.
	/// </summary>
	private int row = UtilPath.row;

	private int col = UtilPath.col;

	/// <summary>
	/// The number of rows Box_Drop moves at once; every listed Area resets it to 1.
	/// </summary>
	public int dropGrid = 1;

	public bool iceCanChange = true;

	public bool isFlashBrick = true;

	/// <summary>
	/// This turn's flash targets. Box_Drop clears the list, and BoutBrickFunc fills it and drops
	/// targets from it as they die.
	/// </summary>
	private System.Collections.Generic.List<UnityEngine.GameObject> flashObj = new System.Collections.Generic.List<UnityEngine.GameObject>();

	private int flashCount;

	/// <summary>
	/// This flag stops DetectionFrontItem from running twice for the same item before its next
	/// drop.
	/// </summary>
	public bool isFlagJudge;
}
