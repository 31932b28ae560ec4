/*
 * Turns a gunner's view each frame from device tilt or an on-screen touch pad, then limits the
 * turn to the arc allowed for the chosen gun position. Awake finds the touch pad object and its
 * JoystickRotate. Start and SetInitAngle put the gun at a fixed starting heading for its position
 * flag, and SetInitAngle also records the tilt that later counts as neutral. Update reads speed,
 * tilt mode and pause state from GlobalData, builds a yaw and pitch step in degrees, trims it
 * against each enabled position's limits, and applies yaw around world up and pitch around the
 * local X axis. While the tilt hint is on, it also notifies the GameSystem object and blinks the
 * pad texture.
 */
using UnityEngine;

[System.Serializable]
public class PlayerTiltControl : MonoBehaviour
{



    /// <summary>
    /// Update also uses tilt when GlobalData.gOptionTiltOnOff is 1; only when both are off does it
    /// read the pad.
    /// </summary>
    public bool bInMenu; //  ถ้า true คือให้หมุนอัตโนมัติโดยใช้ค่าเอียง , false ใช้ JoystickRotate(TouchPad)
    public JoystickRotate rotateTouchPad; //  สำหรับ TouchPad Move
    public Transform cameraPivot;  //  ตำแหน่งกล้อง

    /// <summary>
    /// This is only a default, since Update overwrites it every frame; x scales the yaw input and y
    /// scales the pitch input.
    /// </summary>
    public Vector2 rotationSpeed = new Vector2(100, 50); //  ความเร็วการหมุน
    public float tiltPositiveYAxis = 0.6f; //  ที่ value(0> 1) เอียงไปบวก
    public float tiltNegativeYAxis = 0.4f; //  ที่ value(1> 0) เอียกไปลบ
    /// <summary>
    /// This must stay below 1, because Update divides by 1 minus this value to rescale the side
    /// tilt past the dead zone.
    /// </summary>
    public float tiltXAxisMinimum = 0.1f; //  ค่าลดลงจะสัมพันธ์กับค่า Y ไหลไปทาง Z มากขึ้น

    /// <summary>
    /// Each flag picks a position: Start and SetInitAngle give it a heading and Update applies its
    /// turn limits. If several flags are true, the later heading overrides the earlier one, and all
    /// of their limits apply in turn.
    /// </summary>
    public bool gunPosBombardier;  //  ตำแหน่งปืน (Bombardier)
    public bool gunPosMate;   //  ตำแหน่งปืน (Mate)
    public bool gunPosTopTurret;   //  ตำแหน่งปืน (Top_Turret)
    public bool gunPosBallTurret;   //  ตำแหน่งปืน (Ball_Turret)
    public bool gunPosBodyRight;     //  ตำแหน่งปืน (Body_Right)
    public bool gunPosBodyLeft;   //  ตำแหน่งปืน (Body_Left)
    public bool gunPosBackTurret;   //  ตำแหน่งปืน (Back_Turret)
    public bool gunPosRadio;     // ตำแหน่งปืน (Radio)
    /// <summary>
    /// When gunPosTopTurret is set, this part takes the same yaw step and SetInitAngle zeroes its
    /// heading, so it must be assigned for that position.
    /// </summary>
    public Transform topTurret;
    /// <summary>
    /// Tilt angle in radians, from 0 up to 2π, taken by SetInitAngle; Update subtracts it so the
    /// tilt held at calibration gives zero pitch input.
    /// </summary>
    public float initAngle;  //  ค่าเอียงแรก

    /// <summary>
    /// Cached in Start and used throughout Update, so Update relies on Start having run.
    /// </summary>
    private Transform thisTransform;
    //
    public bool isMenuScene;
    /// <summary>
    /// Set after the first calibration; Update calibrates only while this is false.
    /// </summary>
    public bool bStarted;
    /// <summary>
    /// Found by scene path in Awake and again in Start; it may be null, and tilt mode still works
    /// without it.
    /// </summary>
    public GameObject oTouchPad;
    public Texture2D textureControl;
    public Texture2D textureControlGlow;

    /// <summary>
    /// Sets the starting heading: yaw 0 for the top turret, 105 for body right, 60 for bombardier,
    /// 300 for mate, 255 for body left, and 180 for the ball turret, radio and back turret. The
    /// flags are checked in that order, so a later true flag wins. Pitch becomes 330 for the radio
    /// and 0 for every other position. The method then loads the pad's normal and glow textures and
    /// shows the normal one.
    /// </summary>
    public void Start()
    {





        thisTransform = (Transform)GetComponent(typeof(Transform));

        if (gunPosTopTurret)
        {
            int tempEnY = 0; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosBodyRight)
        {
            int tempEnY = 105; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosBombardier)
        {
            int tempEnY = 60; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosMate)
        {
            int tempEnY = 300; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosBodyLeft)
        {
            int tempEnY = 255; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosBallTurret || gunPosRadio || gunPosBackTurret)
        {
            int tempEnY = 180; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }
        if (gunPosRadio)
        {
            int tempEnX = 330; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.x = tempEnX;
            transform.eulerAngles = tempEnEu;
        }
        else
        {
            int tempEnX = 0; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.x = tempEnX;
            transform.eulerAngles = tempEnEu;
        }

        textureControl = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneTouch, typeof(Texture2D));
        textureControlGlow = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneTouchGlow, typeof(Texture2D));

        //  for menu system need GameObject in scene
        oTouchPad = GameObject.Find("/PlayerGUI/TouchPad_Move");

        if (oTouchPad)
            oTouchPad.guiTexture.texture = textureControl;
    }

    /// <summary>
    /// Runs before Start and caches the pad's JoystickRotate; if the pad is absent, rotateTouchPad
    /// keeps whatever the inspector assigned.
    /// </summary>
    public void Awake()
    {
        //  for menu system need GameObject in scene
        oTouchPad = GameObject.Find("/PlayerGUI/TouchPad_Move");

        if (oTouchPad)
            rotateTouchPad = (JoystickRotate)oTouchPad.GetComponent("JoystickRotate");
    }

    /// <summary>
    /// Recalibrates by storing the current tilt as neutral and snapping the view back to the
    /// starting heading, as Start does. Atan2 returns -π..π, so a negative result is shifted by 2π;
    /// for example, -0.5 becomes about 5.78, which matches how Update measures the live angle.
    /// </summary>
    public void SetInitAngle()
    {
        initAngle = Mathf.Atan2(Input.acceleration.x, Input.acceleration.z);
        if (initAngle < 0)
        {
            initAngle = (2 * Mathf.PI) + initAngle;
        }

        // Unlike Start, this also zeroes the top turret part's own heading, so both swing back
        // together.
        if (gunPosTopTurret)
        {
            int tempEnY = 0;
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
            tempEnY = 0;
            tempEnEu = topTurret.eulerAngles;
            tempEnEu.y = tempEnY;
            topTurret.eulerAngles = tempEnEu;
        }

        if (gunPosBodyRight)
        {
            int tempEnY = 105; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosBombardier)
        {
            int tempEnY = 60; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosMate)
        {
            int tempEnY = 300; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosBodyLeft)
        {
            int tempEnY = 255; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }

        if (gunPosBallTurret || gunPosRadio || gunPosBackTurret)
        {
            int tempEnY = 180; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.y = tempEnY;
            transform.eulerAngles = tempEnEu;
        }
        if (gunPosRadio)
        {
            int tempEnX = 330; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.x = tempEnX;
            transform.eulerAngles = tempEnEu;
        }
        else
        {
            int tempEnX = 0; //  กำหนดหมุนแนวนอน 
            Vector3 tempEnEu = transform.eulerAngles;
            tempEnEu.x = tempEnX;
            transform.eulerAngles = tempEnEu;
        }


    }

    public void Update()
    {
        // Replaces the inspector value with the global setting on every frame, so a change made in
        // the pause window takes effect at once. Both tilt and pad input scale by it.
        rotationSpeed = GlobalData.gRotationSpeed;

        //  if pause don't run this (30May2011)
        if (Time.timeScale >= 1)
        {
            // Only compared with oTouchPad.active at the end, where it means the pad is currently
            // shown.
            bool iTrue = true;

            // Waits for the first accelerometer reading and for the game goal screen to close, so
            // the neutral tilt is the one held when play begins.
            if (!bStarted && Input.accelerationEventCount > 0)
            {
                if (!GlobalData.gShowingGameGoal)
                {
                    SetInitAngle();
                    bStarted = true;
                }
            }
            // Yaw input in x and pitch input in y; after scaling and deltaTime it becomes this
            // frame's turn in degrees.
            Vector2 position = Vector2.zero;


            // Tilt mode deactivates the pad object, if one exists.
            if ((bInMenu) || (GlobalData.gOptionTiltOnOff == 1)) //  บังคับ true ด้วย เมนู (15/04/2011) + 1 for On
            {
                //  on Tilt
                if (oTouchPad)
                {
                    //  on TouchPad
                    oTouchPad.active = false;
                }

                Vector3 acceleration = Input.acceleration;

                // Forward and back tilt is taken as an angle in the device's X-Z plane and brought
                // into the 0..2π range used by initAngle.
                float angle = Mathf.Atan2(acceleration.x, acceleration.z);
                if (angle < 0)
                {
                    angle = (2 * Mathf.PI) + angle;
                }

                float angle1;
                // Pitch input is the difference from the calibrated angle in radians. For example,
                // initAngle 1.0 and angle 1.2 give 0.2, which with rotationSpeed.y 50 is 10
                // degrees per second before deltaTime.
                angle1 = angle - initAngle;

                position.y = angle1;

                // Dead zone on the side-to-side axis. For example, with y = 0.55 and minimum 0.1,
                // x = -(0.45/0.9) = -0.5, and y = -0.55 gives 0.5. Below the minimum, x stays 0.
                if (Mathf.Abs(acceleration.y) >= tiltXAxisMinimum)
                {
                    position.x = -((acceleration.y - Mathf.Sign(acceleration.y) * tiltXAxisMinimum) / (1 - tiltXAxisMinimum));
                }


                // Side tilt past the dead zone drives yaw, and both axes scale by the global
                // speed.
                position.x = position.x * rotationSpeed.x;
                position.y = position.y * rotationSpeed.y;
            }
            else
            {
                //  on TouchPad

                if (oTouchPad)
                {
                    // Reactivates the pad and reads its JoystickRotate again on every frame spent
                    // in pad mode.
                    oTouchPad.active = true;
                    rotateTouchPad = (JoystickRotate)oTouchPad.GetComponent("JoystickRotate");
                }

                // If oTouchPad is null, this reads the copy cached by Awake or set in the
                // inspector.
                position = rotateTouchPad.position;

                // Pad input turns at 70% of the tilt speed.
                position.x = position.x * (rotationSpeed.x * 0.7f);
                position.y = position.y * (rotationSpeed.y * 0.7f);
            }

            //  scale move + check limit
            position *= Time.deltaTime;

            //  set limit rotate gunner position
            if (gunPosBombardier)
            {
                //  y
                if (thisTransform.eulerAngles.y <= 20 && position.x < 0)
                    position.x = 0;
                else if (thisTransform.eulerAngles.y >= 110 && position.x > 0)
                    position.x = 0;

                //  x
                if (position.y < 0)
                {
                    // Above, yaw is stopped only once it is outside 20..110 and still moving
                    // outward, so one frame's step can overshoot and the gun can always turn back.
                    // Euler X reads 0..360: up to 180 means pitched down and above 180 means
                    // pitched up.
                    if (thisTransform.eulerAngles.x <= 180)
                    {
                        // Rotate applies -position.y, so the new X is X minus position.y; this
                        // predicts it and trims the step to land exactly on the limit. For
                        // example, X 24 with position.y -2 predicts 26, which is past 25, so
                        // position.y becomes -1 and X stops at 25.
                        if (thisTransform.eulerAngles.x - position.y >= 25)
                        {
                            position.y = thisTransform.eulerAngles.x - 25;
                        }
                    }
                }
                else if (position.y > 0)
                {
                    // The upward limit works the same way from above 180. For example, X 331 with
                    // position.y 2 predicts 329, so position.y becomes 1 and X stops at 330.
                    if (thisTransform.eulerAngles.x > 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y <= 330)
                        {
                            position.y = thisTransform.eulerAngles.x - 330;
                        }
                    }
                }
            }

            // Mate arc: yaw 255..345 around its starting 300, pitch down to 30 and up to 330.
            if (gunPosMate)
            {
                //  y
                if (thisTransform.eulerAngles.y <= 255 && position.x < 0)
                    position.x = 0;
                else if (thisTransform.eulerAngles.y >= 345 && position.x > 0)
                    position.x = 0;

                //  x
                if (position.y < 0)
                {
                    if (thisTransform.eulerAngles.x <= 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y >= 30)
                        {
                            position.y = thisTransform.eulerAngles.x - 30;
                        }
                    }
                }
                else if (position.y > 0)
                {
                    if (thisTransform.eulerAngles.x > 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y <= 330)
                        {
                            position.y = thisTransform.eulerAngles.x - 330;
                        }
                    }
                }
            }

            if (gunPosTopTurret) //  Top_Turret : back fly only x : y = 360 turn
            {
                //  x
                if (position.y < 0)
                {
                    if (thisTransform.eulerAngles.x <= 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y > 0)
                        {
                            // Setting the step to X itself makes the new X 0, so this turret
                            // cannot pitch below level.
                            position.y = thisTransform.eulerAngles.x;
                        }
                    }
                }
                else if (position.y > 0)
                {
                    if (thisTransform.eulerAngles.x > 180)
                    {
                        // The upward stop is at 275, close to straight up.
                        if (thisTransform.eulerAngles.x - position.y < 275)
                        {
                            position.y = thisTransform.eulerAngles.x - 275;
                        }
                    }
                }

                // The turret part takes the yaw step in world space, with no yaw limit.
                topTurret.Rotate(0, position.x, 0, Space.World);
            }

            // Pitch may go down to 90, straight down, and up to 355; there is no yaw limit for
            // this position.
            if (gunPosBallTurret)
            {
                //  x
                if (position.y < 0)
                {
                    if (thisTransform.eulerAngles.x <= 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y >= 90)
                        {
                            position.y = thisTransform.eulerAngles.x - 90;
                        }
                    }
                }
                else if (position.y > 0)
                {
                    if (thisTransform.eulerAngles.x > 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y <= 355)
                        {
                            position.y = thisTransform.eulerAngles.x - 355;
                        }
                    }
                }
            }

            // Yaw stays within 60..145 around the starting 105; pitch goes down to 35 and up to
            // 325.
            if (gunPosBodyRight)
            {
                //  y
                if (thisTransform.eulerAngles.y <= 60 && position.x < 0)
                    position.x = 0;
                else if (thisTransform.eulerAngles.y >= 145 && position.x > 0)
                    position.x = 0;
                //  x
                if (position.y < 0)
                {
                    if (thisTransform.eulerAngles.x <= 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y >= 35)
                        {
                            position.y = thisTransform.eulerAngles.x - 35;
                        }
                    }
                }
                else if (position.y > 0)
                {
                    if (thisTransform.eulerAngles.x > 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y <= 325)
                        {
                            position.y = thisTransform.eulerAngles.x - 325;
                        }
                    }
                }
            }

            // Yaw stays within 215..300 around the starting 255, with the same pitch limits as
            // body right.
            if (gunPosBodyLeft)
            {
                //  y
                if (thisTransform.eulerAngles.y <= 215 && position.x < 0)
                    position.x = 0;
                else if (thisTransform.eulerAngles.y >= 300 && position.x > 0)
                    position.x = 0;
                //  x
                if (position.y < 0)
                {
                    if (thisTransform.eulerAngles.x <= 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y >= 35)
                        {
                            position.y = thisTransform.eulerAngles.x - 35;
                        }
                    }
                }
                else if (position.y > 0)
                {
                    if (thisTransform.eulerAngles.x > 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y <= 325)
                        {
                            position.y = thisTransform.eulerAngles.x - 325;
                        }
                    }
                }
            }

            // Yaw stays within 135..225 around 180; pitch goes down to 15 and up to 320.
            if (gunPosBackTurret)
            {
                //  y
                if (thisTransform.eulerAngles.y <= 135 && position.x < 0)
                    position.x = 0;
                else if (thisTransform.eulerAngles.y >= 225 && position.x > 0)
                    position.x = 0;
                //  x
                if (position.y < 0)
                {
                    if (thisTransform.eulerAngles.x <= 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y >= 15)
                        {
                            position.y = thisTransform.eulerAngles.x - 15;
                        }
                    }
                }
                else if (position.y > 0)
                {
                    if (thisTransform.eulerAngles.x > 180)
                    {
                        if (thisTransform.eulerAngles.x - position.y <= 320)
                        {
                            position.y = thisTransform.eulerAngles.x - 320;
                        }
                    }
                }
            }

            // Yaw stays within 135..215. Pitch has no down or up split: starting from 330, X is
            // kept between 290 and 345, all above level.
            if (gunPosRadio)
            {
                //  y
                if (thisTransform.eulerAngles.y <= 135 && position.x < 0)
                    position.x = 0;
                else if (thisTransform.eulerAngles.y >= 215 && position.x > 0)
                    position.x = 0;
                //  x
                if (position.y < 0)
                {
                    // For example, X 344 with position.y -2 predicts 346, so position.y becomes -1
                    // and X stops at 345.
                    if (thisTransform.eulerAngles.x - position.y >= 345)
                    {
                        position.y = thisTransform.eulerAngles.x - 345;
                    }
                }
                else if (position.y > 0)
                {
                    if (thisTransform.eulerAngles.x - position.y <= 290)
                    {
                        position.y = thisTransform.eulerAngles.x - 290;
                    }
                }
            }

            //  Member
            thisTransform.Rotate(0, position.x, 0, Space.World);
            // Yaw goes around world up first and pitch around the local X axis afterwards, so the
            // view does not roll; the minus sign makes positive input look up.
            thisTransform.Rotate(-position.y, 0, 0);

            //  notice tilt
            if ((GlobalData.gNoticeTilt) && (Mathf.Abs(position.x) > 0.1f) && (Mathf.Abs(position.y) > 0.1f))
            {
                // Runs only when both axes moved more than 0.1 degrees this frame; the GameSystem
                // object is looked up by name each time.
                GameObject oScene = GameObject.Find("GameSystem");
                if (oScene != null)
                    oScene.SendMessage("onTiltMoved");
            }

            //  Glow Button Tilt
            if ((GlobalData.gNoticeTilt) && oTouchPad && (oTouchPad.active == iTrue))
            {
                // Uses the fractional part of Time.time to blink the pad: the glow shows for the
                // first half of each second and the normal texture for the rest, and only while
                // the pad is active.
                if ((Time.time - Mathf.Floor(Time.time)) <= 0.5f)
                {
                    oTouchPad.guiTexture.texture = textureControlGlow;  //  bright
                }
                else
                {
                    oTouchPad.guiTexture.texture = textureControl;  //  dark
                }
            }
        }//  on time
    }
}
