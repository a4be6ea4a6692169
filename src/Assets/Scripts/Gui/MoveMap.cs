/*
 * Pans the battlefield camera sideways and throws the bomb bonus. While the game is running and
 * the mouse is in its default state, arrow keys or a held-mouse drag move the camera 5 units per
 * frame, limited by edge markers. When Menu.IsBombActive is set, a click that raycasts onto
 * "Background" moves the radius there and starts BombFly. BombFly raises isBombUsed, which Menu's
 * BonusBomb Update consumes to decrement the stock.
 */
using AMAnalytics = AnalyticsManager.AnalyticsManager;
using UnityEngine;

public class MoveMap : MonoBehaviour {
    public Camera cam;
    public Vector2 camPos, mousePos, newPos;
    public GameObject[] BackEdges, CamEdges;
    public float offSet;
    public GameObject Bomb;
    public GameObject BombRadius;
    public GameObject BombAnimation;
    public AudioSource BombSound;
    public GameObject wayPoint;
    public static bool isBombUsed;

    private void Start() {
        offSet = 5.0f;
        isBombUsed = false;
    }

    private void Update() {
        // No panning or bomb throwing while the game is over or paused, or while the mouse is in a
        // non-default state.
        if (!(GameVars.isOver || GameVars.PauseCheck)
            && GameVars.mouseState == GameVars.MouseStates.Default) {
            var movedLeft = false;
            // Left wins when both directions are requested in one frame. The camera only moves
            // while its left edge marker is still right of the background's left edge.
            if (Input.GetKey(KeyCode.LeftArrow) || ((Input.GetAxis("Mouse X") < 0f) && Input.GetMouseButton(0))) {
                if (CamEdges[0].transform.position.x > BackEdges[0].transform.position.x) {
                    camPos = cam.transform.localPosition;
                    camPos.x -= offSet;
                    cam.transform.localPosition = camPos;
                    movedLeft = true;
                }
            }
            if (!movedLeft
                && (Input.GetKey(KeyCode.RightArrow) || ((Input.GetAxis("Mouse X") > 0f) && Input.GetMouseButton(0)))) {
                if (CamEdges[1].transform.position.x < BackEdges[1].transform.position.x) {
                    camPos = cam.transform.localPosition;
                    camPos.x += offSet;
                    cam.transform.localPosition = camPos;
                }
            }
            // Only a click whose ray, within 100 units, hits the collider named "Background"
            // places the bomb.
            if (Menu.IsBombActive && Input.GetMouseButtonDown(0)) {
                Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 100f)) {
                    Debug.Log(hit.collider.name);
                    if (hit.collider.name == "Background") {
                        Vector3 worldPos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
                        print(worldPos);
                        BombRadius.transform.position = worldPos;
                        Bomb.SetActive(true);
                        StartCoroutine(BombFly());
                    }
                }
            }
        }
    }

    private void OnClick() {
        if (TurretMenu.CurrentInfoWindow != null) {
            TurretMenu.clickCheck = false;
            Destroy(TurretMenu.CurrentInfoWindow);
        }
    }

    /// <summary>
    /// Clears targeting first so further clicks cannot start a second throw. The bomb tweens to the
    /// target in 0.3 s, then enemy colliders within 0.1 units of the radius centre lose 500 HP. The
    /// explosion shows for another 0.3 s, and the bomb returns to its start position for the next
    /// use.
    /// </summary>
    private System.Collections.IEnumerator BombFly() {
        Menu.IsBombActive = false;
        isBombUsed = true;
        var flightTime = 0.3f;
        Vector3 oldPos = Bomb.transform.localPosition;
        TweenPosition.Begin(Bomb, flightTime, BombRadius.transform.localPosition);

        yield return new WaitForSeconds(flightTime);

        Collider[] hitColliders = Physics.OverlapSphere(BombRadius.transform.position, 0.1f);

        foreach (Collider col in hitColliders) {
            if (col.tag == "enemy") {
                col.GetComponent<EnemyHP>().curHP -= 500;
            }
        }

        Bomb.SetActive(false);
        BombRadius.SetActive(false);
        BombAnimation.SetActive(true);

        if (Navigation.SoundEnabled) {
            BombSound.Play();
        }

        yield return new WaitForSeconds(flightTime);
        BombAnimation.SetActive(false);
        Bomb.transform.localPosition = oldPos;
        AMAnalytics.EventManager.LootConsume("Bomb", 1, "Throw a bomb to enemies");
    }
}
