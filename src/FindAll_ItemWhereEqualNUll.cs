using UnityEngine;

/// <summary>
/// 查询数据是否为空
/// </summary>
public class FindAll_ItemWhereEqualNUll : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space)) {
			// Reads the fixed cells [13,7] and [13,8], so all_Item must be at least 14 by 9.
			Debug.Log (   (InitBall.instance.all_Item [13, 7] == null).ToString ()+"\r"+InitBall.instance.all_Item [13, 7]?.name);
			Debug.Log (   (InitBall.instance.all_Item [13, 8] == null).ToString ()+"\r"+InitBall.instance.all_Item [13, 8]?.name);
		}
	}
}
