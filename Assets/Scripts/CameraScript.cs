/*
 * Keeps an orthographic camera following the hubble object sideways, zooming out and raising the
 * camera as hubble climbs far above podloga, then zooming back in and lowering it as hubble comes
 * down. Start records the camera's starting height and orthographic size and podloga's starting y.
 * Each frame LateUpdate calls checkZoomAndTranslate, which may resize and move the camera itself
 * and returns whether the plain sideways follow should still run. Zoom steps are eased with Lerp
 * scaled by deltaTime, and the camera's y moves by the same amount as the orthographic size so the
 * bottom edge of the view stays put.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public Transform hubble;
	public Transform podloga;
	private float minimum;
	private float distance = 10f;
	private float maximum = 1000000f;
	private float initCameraY;
	private float initialZoom;
	private Vector3 podlogaVInit;
	private float podlogaVInitY;
	private Vector3 podlogaVInitViewport;
	private float podlogaToCamInitY;

	private UnityEngine.Vector3 velocity = new UnityEngine.Vector3(0, 0, 0);
	private Vector3 podlogaVInitViewportOnZoomInStart = new Vector3(-1,-1,-1);
	private float dampTime = 0.3f;
	
	void Start(){
		// These baselines set the limits: zooming in only runs while the size exceeds initialZoom,
		// and the camera is not lowered once its y is at or below initCameraY.
		initCameraY = camera.transform.position.y;
		initialZoom = camera.orthographicSize;
		podlogaVInitY = podloga.position.y;
		podlogaVInit = camera.WorldToViewportPoint(podloga.position);
		podlogaVInitViewport = camera.WorldToViewportPoint(podloga.position);
		podlogaToCamInitY = (Camera.main.transform.position - podloga.position).magnitude;
	}
		
	void Update () {
	}

	void LateUpdate () 
	{ 
		bool translateOn = checkZoomAndTranslate();
		if(translateOn){
			// Aims at hubble's x one physics step ahead (position plus velocity times
			// fixedDeltaTime), clamped between minimum, which keeps its default of 0, and maximum.
			transform.position = new UnityEngine.Vector3(UnityEngine.Mathf.Clamp(hubble.position.x + hubble.rigidbody2D.velocity.x * UnityEngine.Time.fixedDeltaTime, minimum, maximum), transform.position.y, transform.position.z);
		}
	}
	
	private bool checkZoomAndTranslate(){
		bool translate = true;
		// wys is the vertical gap from podloga's starting y to hubble, less podloga's box height,
		// hubble's diameter and a 2-unit margin; proc is that gap as a fraction of the full view
		// height.
		float wys = UnityEngine.Mathf.Abs(podlogaVInitY - hubble.transform.position.y - (podloga.transform.collider2D as BoxCollider2D).size.y - (hubble.transform.collider2D as CircleCollider2D).radius*2f - 2);
		float wysCam = UnityEngine.Mathf.Abs( podlogaVInitY - hubble.transform.position.y);
		float proc = wys/(camera.orthographicSize*2);
		// Zooming out starts only when hubble is at least 95% of the view height from podloga's
		// start and still rising; with size 5 the view is 10 high, so the threshold is 9.5.
		if(wysCam >= camera.orthographicSize*2f * 0.95f){
			if(hubble.rigidbody2D.velocity.y > 0){
				translate = false;

				float currOrto = Camera.main.orthographicSize;
				// The size eases toward size*proc and is applied only if it grows, so proc must
				// exceed 1. Example: size 5, proc 1.2, deltaTime 0.02 gives 5.02, and the camera
				// rises 0.02, with y clamped to [initCameraY, 100].
				float newOrto = UnityEngine.Mathf.Lerp(Camera.main.orthographicSize, Camera.main.orthographicSize*proc, UnityEngine.Time.deltaTime);
				if(newOrto > currOrto){
					Camera.main.orthographicSize = newOrto;
					transform.position = new Vector3(UnityEngine.Mathf.Clamp(hubble.position.x + hubble.rigidbody2D.velocity.x * UnityEngine.Time.fixedDeltaTime, minimum, maximum),
					                                 UnityEngine.Mathf.Clamp(transform.position.y + (2*Camera.main.orthographicSize - 2*currOrto)/2f, initCameraY, 100f), transform.position.z);
				}else{
					// No growth means no zoom this frame, so control goes back to the sideways
					// follow.
					translate = true;
				}
				return translate;
			}
		}

		// Zoom-in branch for when hubble is back within 95% of the view height; scale is proc when
		// proc is at most 1, otherwise 2-proc.
		if(UnityEngine.Mathf.Abs(podlogaVInitY - hubble.transform.position.y) < Camera.main.orthographicSize*2 * 0.95f){
			proc = UnityEngine.Mathf.Abs(podlogaVInitY - hubble.transform.position.y)/(camera.orthographicSize*2);
			translate = false;

			float currOrto = Camera.main.orthographicSize;
			float scale = 2-proc;
			if(proc <= 1){
				scale = proc;
			}
			float newOrto = UnityEngine.Mathf.Lerp(Camera.main.orthographicSize, Camera.main.orthographicSize*scale, UnityEngine.Time.deltaTime); 
			
			if(camera.orthographicSize > initialZoom){
				if(newOrto < currOrto){
					Camera.main.orthographicSize = newOrto;
				}else{
					translate = true;
				}
			}
			if(!translate){
				// Lowers the camera by the (negative) size change to keep the bottom edge fixed;
				// once at or below its starting height it falls back to the sideways follow.
				if(transform.position.y > initCameraY){
					transform.position = new Vector3(UnityEngine.Mathf.Clamp(hubble.position.x + hubble.rigidbody2D.velocity.x * UnityEngine.Time.fixedDeltaTime, minimum, maximum),
					                                 transform.position.y + (2*Camera.main.orthographicSize - 2*currOrto)/2f, transform.position.z);
				}else{
					translate = true;
				}
			}
		}
		return translate;
	}
	
	/// <summary>
	/// Screen-space variant that steps the size by fixed 10% Lerp targets and moves y by 0.03 per
	/// call; LateUpdate calls checkZoomAndTranslate instead.
	/// </summary>
	private bool checkZoomAndTranslateOld(){
		bool translate = true;
		Vector3 hub = camera.WorldToScreenPoint(hubble.position);
		float wys = UnityEngine.Mathf.Abs(podlogaVInit.y - hub.y);
		if(wys >= camera.pixelHeight * 0.95f){
			if(hubble.rigidbody2D.velocity.y >= 0){
				translate = false;
				transform.position = new Vector3(UnityEngine.Mathf.Clamp(hubble.position.x, minimum, maximum), transform.position.y + 0.03f , transform.position.z);
				UnityEngine.Camera.main.orthographicSize = UnityEngine.Mathf.Lerp(Camera.main.orthographicSize, Camera.main.orthographicSize*1.1f, 0.05f);
			}
		}
		if(wys < camera.pixelHeight * 0.95f){
			if(hubble.rigidbody2D.velocity.y < 0){
				translate = false;
				if(camera.orthographicSize > initialZoom)
					UnityEngine.Camera.main.orthographicSize = UnityEngine.Mathf.Lerp(Camera.main.orthographicSize, Camera.main.orthographicSize*0.9f, 0.05f);
				if(transform.position.y > initCameraY)
					transform.position = new Vector3(UnityEngine.Mathf.Clamp(hubble.position.x, minimum, maximum), transform.position.y -0.03f, transform.position.z);
				else
					translate = true;
			}
		}
		return translate;
	}
}
