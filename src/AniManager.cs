using UnityEngine;

public class AniManager : MonoBehaviour {

	public GameObject _TouchEft;

	public float _posX;
	public float _posY;
	private float _halfHeight;
	private float _halfWidth;

	// Use this for initialization
	void Start () {
	
		// 화면 세로의 절반, 가로의 절반 수치를 구한다.
		_halfHeight = Screen.height / 2f;
		// Dividing by 2f keeps the half pixel: width 1081 gives 540.5.
		_halfWidth = Screen.width / 2f;

	}
	
	// Update is called once per frame
	void Update () {

	}

	void TouchEnd()
	{
		_TouchEft.SetActive(false);
	}
}
