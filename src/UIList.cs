/*
 * Scrolls a vertical list of GUITextures by drag, with inertia after release and a spring-back
 * when the list is pulled past an edge. The list's top and bottom edges are tracked in pixels
 * (topList, bottomList) against the screen edges (topScreen, bottomScreen), and moveAll keeps them
 * in step with the transform. Update runs a small state machine each frame: Hand follows the
 * finger or mouse, InScreen coasts and decelerates, OutScreen_SlowVelocity quickly stops a coast
 * that crossed an edge, and OutScreen_Return eases the list back so it covers the screen again.
 * Start or show must run init before Update moves anything.
 */
using UnityEngine;

public class UIList : MonoBehaviour
{
    /// <summary>
    /// Hand is entered every frame that a touch exists or the mouse is pressed, overriding any
    /// other moving state; CanNotMove makes Update do nothing.
    /// </summary>
    private enum ListState
    {
        InScreen,
        Hand,
        OutScreen_SlowVelocity,
        OutScreen_Return,
        CanNotMove
    }

    /// <summary>
    /// Number of per-frame drag velocities averaged at release to get the fling speed.
    /// </summary>
    private const int velocityQueueCount = 8;

    public GUITexture bottomItem;

    private float bottomList;

    private float bottomScreen;

    private bool isInit;

    private Vector2 lastPos;

    private float lastRealTime;

    public Camera listCamera;

    private Vector2 offset;

    private float preAllOfVelocities;

    private float preReturnPos;

    private float realDeltaTime;

    private float returnLength;

    private float returnTimeFlag;

    private float startVelocityOutScreen;

    private UIList.ListState state;

    public GUITexture topItem;

    private float topList;

    private float topScreen;

    private int velocityQueueIndex;

    /// <summary>
    /// Sign of the release velocity (+1 for zero or up); the deceleration loops stop once velocityY
    /// no longer has this sign.
    /// </summary>
    private int velocitySign;

    private float velocityY;

    private float limitSpeed = 2000f;

    private float returnTimeOutScreen = 0.2f;

    private float slowAccelerationInScreen = 1500f;

    private float slowTimeOutScreen = 0.1f;

    /// <summary>
    /// Ring buffer of drag speeds in pixels per second, indexed by velocityQueueIndex and zeroed
    /// after every release.
    /// </summary>
    private float[] velocityQueue = new float[velocityQueueCount];

    /// <summary>
    /// Coasting deceleration: reduces speed by slowAccelerationInScreen per second toward zero
    /// without crossing it, then moves by speed times frame time. Example: velocityY 600, dt 0.1
    /// gives 600 - 150 = 450 and a move of 45 pixels.
    /// </summary>
    private void dampMoveInScreen()
    {
        if (Mathf.Abs(this.velocityY) > 0.01f && this.velocityY * this.velocitySign > 0f)
        {
            this.velocityY -= this.realDeltaTime * (this.slowAccelerationInScreen * this.velocitySign);
            if (this.velocityY * this.velocitySign < 0f) this.velocityY = 0f;
        }
        else
        {
            this.velocityY = 0f;
        }
        this.moveAll(this.velocityY * this.realDeltaTime);
    }

    /// <summary>
    /// Snaps so the list bottom lines up exactly with the screen bottom.
    /// </summary>
    private void forceToBottom()
    {
        float deltaY = this.bottomScreen - this.bottomList;
        this.moveAll(deltaY);
    }

    /// <summary>
    /// Snaps so the list top lines up exactly with the screen top.
    /// </summary>
    private void forceToTop()
    {
        float deltaY = this.topScreen - this.topList;
        this.moveAll(deltaY);
    }

    /// <summary>
    /// Chosen on release: keep coasting if the list still covers the whole screen, otherwise go
    /// straight to the spring-back.
    /// </summary>
    private UIList.ListState getHandNextState()
    {
        UIList.ListState result;
        if (this.topList >= this.topScreen && this.bottomList <= this.bottomScreen)
        {
            result = UIList.ListState.InScreen;
        }
        else
        {
            result = UIList.ListState.OutScreen_Return;
        }
        return result;
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs its body once; both Start and show call it, so the order between them does not matter.
    /// </summary>
    private void init()
    {
        if (!this.isInit)
        {
            this.topScreen = this.listCamera.pixelHeight;
            this.bottomList = this.bottomScreen;
            // List height in pixels: the viewport-space gap between the top and bottom items,
            // scaled by camera height, plus the top item's own height; since bottomList starts at
            // bottomScreen this is its top edge.
            this.topList = (this.topItem.transform.position.y - this.bottomItem.transform.position.y) * this.listCamera.pixelHeight + this.topItem.pixelInset.height;
            // A list no taller than the screen is locked; it is still aligned to the top below.
            if (this.topList <= this.listCamera.pixelHeight)
            {
                this.setState(UIList.ListState.CanNotMove);
            }
            this.forceToTop();
            for (int i = 0; i < this.velocityQueue.Length; i++)
            {
                this.velocityQueue[i] = 0f;
            }
            this.velocityQueueIndex = 0;
            this.isInit = true;
        }
    }

    /// <summary>
    /// The only place the list moves: the transform uses viewport units, so pixels are divided by
    /// camera height, while the pixel edges are updated by the same amount.
    /// </summary>
    private void moveAll(float deltaY)
    {
        this.transform.position += new Vector3(0f, deltaY / this.listCamera.pixelHeight, 0f);
        this.topList += deltaY;
        this.bottomList += deltaY;
    }

    /// <summary>
    /// Captures the values each out-of-screen phase needs at its start, so they stay fixed while
    /// the phase runs.
    /// </summary>
    private void onStateEnter(UIList.ListState newState)
    {
        switch (newState)
        {
            case UIList.ListState.OutScreen_SlowVelocity:
                this.startVelocityOutScreen = this.velocityY;
                break;
            case UIList.ListState.OutScreen_Return:
                // returnLength is positive when a gap shows at the top (list must move up) and
                // negative when a gap shows at the bottom.
                if (this.topList < this.topScreen)
                {
                    this.returnLength = this.topScreen - this.topList;
                }
                else if (this.bottomList > this.bottomScreen)
                {
                    this.returnLength = this.bottomScreen - this.bottomList;
                }
                // Restarts the easing clock and the eased position so updateReturn measures from
                // the current place.
                this.returnTimeFlag = 0f;
                this.preReturnPos = 0f;
                break;
        }
    }

    private void setState(UIList.ListState newState)
    {
        // Entry actions run only on a real change, so repeated calls with the same state do not
        // reset captured values.
        if (this.state != newState)
        {
            this.state = newState;
            this.onStateEnter(newState);
        }
    }

    /// <summary>
    /// Reactivates the list with no leftover speed and its top aligned to the screen top.
    /// </summary>
    public void show()
    {
        this.init();
        this.gameObject.SetActive(true);
        this.velocityY = 0f;
        this.forceToTop();
        if (this.state != UIList.ListState.CanNotMove)
        {
            this.setState(UIList.ListState.InScreen);
        }
    }

    /// <summary>
    /// Stops an overshooting coast in a fixed slowTimeOutScreen, using a constant deceleration
    /// based on the speed captured on entry. Example: start 1000, dt 0.02 removes 200 per frame,
    /// reaching zero after about five frames. Returns true once stopped.
    /// </summary>
    private bool slowVelocityOutScreen()
    {
        bool result;
        if (Mathf.Abs(this.velocityY) > 0.01f && this.velocityY * this.velocitySign > 0f)
        {
            this.velocityY -= this.realDeltaTime * this.startVelocityOutScreen * (1f / this.slowTimeOutScreen);
            result = false;
        }
        else
        {
            this.velocityY = 0f;
            result = true;
        }
        this.moveAll(this.velocityY * this.realDeltaTime);
        return result;
    }

    private void Start()
    {
        this.init();
    }

    private void Update()
    {
        if (this.state != UIList.ListState.CanNotMove)
        {
            // Time.deltaTime is stored once so every helper in this frame uses the same step.
            this.realDeltaTime = Time.deltaTime;
            if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
            {
                this.setState(UIList.ListState.Hand);
            }
            switch (this.state)
            {
                case UIList.ListState.InScreen:
                    this.dampMoveInScreen();
                    // A coast that carries an edge past the screen switches to the quick stop and
                    // then the spring-back.
                    if (this.topList < this.topScreen || this.bottomList > this.bottomScreen)
                    {
                        this.setState(UIList.ListState.OutScreen_SlowVelocity);
                    }
                    break;
                case UIList.ListState.Hand:
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        // A new touch resets the reference point so the first move frame does not
                        // jump.
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            this.lastPos = Input.GetTouch(0).position;
                            this.offset = Vector2.zero;
                        }
                        else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
                        {
                            this.offset = Input.GetTouch(0).position - this.lastPos;
                            this.lastPos = Input.GetTouch(0).position;
                            // The list follows the finger one to one, even past the edges; the
                            // rubber-band effect comes only after release.
                            this.moveAll(this.offset.y);
                            // Speed for this frame in pixels per second, written into the ring
                            // buffer and overwriting the oldest entry after eight frames.
                            this.velocityQueue[this.velocityQueueIndex] = this.offset.y / this.realDeltaTime;
                            this.velocityQueueIndex = (this.velocityQueueIndex + 1) % velocityQueueCount;
                        }
                        else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                        {
                            float sum = 0f;
                            for (int i = 0; i < this.velocityQueue.Length; i++)
                            {
                                sum += this.velocityQueue[i];
                            }
                            // Divides by all eight slots even if fewer frames were dragged, which
                            // weakens short flicks. Example: three frames at 1600 give 4800 / 8 =
                            // 600.
                            this.velocityY = sum / velocityQueueCount;
                            for (int j = 0; j < this.velocityQueue.Length; j++)
                            {
                                this.velocityQueue[j] = 0f;
                            }
                            this.velocityQueueIndex = 0;
                            // Caps the fling at limitSpeed in either direction before the sign is
                            // taken.
                            this.velocityY = Mathf.Clamp(this.velocityY, -this.limitSpeed, this.limitSpeed);
                            if (this.velocityY >= 0f)
                            {
                                this.velocitySign = 1;
                            }
                            else
                            {
                                this.velocitySign = -1;
                            }
                            this.setState(this.getHandNextState());
                        }
                    }
                    else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
                    {
                        // Mouse path mirrors the touch path: press resets, hold drags and records
                        // speed, release computes the fling.
                        if (Input.GetMouseButtonDown(0))
                        {
                            this.lastPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                            this.offset = Vector2.zero;
                        }
                        else if (Input.GetMouseButton(0))
                        {
                            this.offset = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - this.lastPos;
                            this.lastPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                            this.moveAll(this.offset.y);
                            this.velocityQueue[this.velocityQueueIndex] = this.offset.y / this.realDeltaTime;
                            this.velocityQueueIndex = (this.velocityQueueIndex + 1) % velocityQueueCount;
                        }
                        else if (Input.GetMouseButtonUp(0))
                        {
                            float sum = 0f;
                            for (int k = 0; k < this.velocityQueue.Length; k++)
                            {
                                sum += this.velocityQueue[k];
                            }
                            this.velocityY = sum / velocityQueueCount;
                            for (int l = 0; l < this.velocityQueue.Length; l++)
                            {
                                this.velocityQueue[l] = 0f;
                            }
                            this.velocityQueueIndex = 0;
                            this.velocityY = Mathf.Clamp(this.velocityY, -this.limitSpeed, this.limitSpeed);
                            if (this.velocityY >= 0f)
                            {
                                this.velocitySign = 1;
                            }
                            else
                            {
                                this.velocitySign = -1;
                            }
                            this.setState(this.getHandNextState());
                        }
                    }
                    break;
                case UIList.ListState.OutScreen_SlowVelocity:
                    if (this.slowVelocityOutScreen())
                    {
                        this.setState(UIList.ListState.OutScreen_Return);
                    }
                    break;
                case UIList.ListState.OutScreen_Return:
                    if (this.updateReturn())
                    {
                        this.velocityY = 0f;
                        this.setState(UIList.ListState.InScreen);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Eases the list back over returnTimeOutScreen along half a cosine: position = returnLength ×
    /// (1 − cos(π t / T)) / 2, which starts and ends slowly. At t = T/2 half the distance is
    /// covered. Only the change since the last frame is applied.
    /// </summary>
    private bool updateReturn()
    {
        this.returnTimeFlag += this.realDeltaTime;
        bool result;
        if (this.returnTimeFlag < this.returnTimeOutScreen)
        {
            float returnPos = this.returnLength * 0.5f * (Mathf.Sin(this.returnTimeFlag * Mathf.PI / this.returnTimeOutScreen - Mathf.PI / 2) + 1f);
            float deltaY = returnPos - this.preReturnPos;
            this.preReturnPos = returnPos;
            this.moveAll(deltaY);
            result = false;
        }
        else
        {
            // After the time is up, a final snap puts the edge exactly on the screen edge,
            // removing any rounding or a frame step that skipped past the end of the curve.
            if (this.topList < this.topScreen)
            {
                this.forceToTop();
            }
            else if (this.bottomList > this.bottomScreen)
            {
                this.forceToBottom();
            }
            result = true;
        }
        return result;
    }
}
