using UnityEngine;

public class MatrixButtonScript : MonoBehaviour {

	// slow-motion matrix mode
	public bool isMatrix = false;
}
