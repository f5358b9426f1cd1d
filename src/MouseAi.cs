/*
 * Runs a wandering mouse and a slow drain on GM.hairGetGram while the static MouseEvtStart flag is
 * set. Update advances the drain timers, reads the body position, and pushes the body's Rigidbody
 * in one of six directions. MouseReset picks a new random direction and turns the body to face it.
 * It is called every five seconds and whenever the body passes an edge bound. OnClick stops the
 * mouse, starts the death animation, ends the drain and opens the GM capture popup one second
 * later.
 */
using UnityEngine;

public class MouseAi : MonoBehaviour
{

    public GameObject _mouse;
    public GameObject mouseBody;
    public float speed = 0.1f;
    public bool _walkOn;
    public bool timerOn;
    public int way_x;
    public int way_y;
    public bool leftChk;
    public float timer;
    public float m_timer;
    public float m_timer2;
    /// <summary>
    /// Static, so shared by every instance; while true, no force is applied, but the timers and
    /// resets keep running.
    /// </summary>
    public static bool feverChk_Mouse;

    public static bool die;

    public static bool MouseEvtStart;
    public float mousePosX;
    public float mousePosY;
    public float _posX;
    public float _posY;

    float _halfHeight;
    float _halfWidth;


    void Start()
    {
        mouseBody.transform.position = new Vector3(0, 0, 0); //시작 Pos값 0 == 중앙 
        _walkOn = true;
        timerOn = true;
        timer = 0;
        m_timer = 0;
        m_timer2 = 0;

    }
    void Update()
    {
        if (MouseEvtStart) //투명 마우스 생기면 체력이 점점 감소 한다.
        {
            // m_timer reaches 3 after 30 seconds. m_timer2 passes 2 after about 1.8 seconds, so
            // one gram is taken roughly every 1.8 seconds, about 16 in total before the else
            // branch runs.
            m_timer += Time.deltaTime * 0.1f;
            m_timer2 += Time.deltaTime * 1.1f;
            if (m_timer < 3)//마우스 미출현 체력 서서히 소모
            {
                if (GM.hairGetGram > 0 && m_timer2 > 2f)
                {
                    GM.hairGetGram -= 1;
                    m_timer2 = 0f;

                }

            }
            else //체력이 전부 소모 됬을때 
            {
                // Resetting m_timer here lets the 30-second countdown start over if the drain is
                // still on.
                m_timer = 0;
                _mouse.SetActive(false);
                GM.warningChk = true; // 경고창 true

            }


        }


        if (mouseBody != null) // 마우스  위치 정보
        {
            // The position is sampled before the force is added, so the bound checks below test
            // this frame's starting position.
            mousePosX = mouseBody.transform.position.x;
            mousePosY = mouseBody.transform.position.y;
        }

        if (timerOn) //5초 마다 방향 초기화
        {
            // Scaling by 0.2 makes timer pass 1 after five seconds.
            timer += Time.deltaTime*0.2f;
            if (timer > 1)
            {

                timer = 0;
                // MouseReset sets timerOn back to true straight away, so movement goes on in the
                // same frame.
                timerOn = false;
                MouseReset();
            }
        }



        if (!feverChk_Mouse)
        {
            if (_walkOn && timerOn) //마우스가 화면에 보여질때 보여지는 동시에 움직인다.
            {
                // way_x 0 pushes toward +x and 1 toward -x; way_y 0 pushes up, 1 level and 2 down.
                // speed stays 0.1 until the first MouseReset sets it to 10. Passing x ±0.4 or y
                // ±0.5 draws a new direction, and if that direction still points outward, it is
                // drawn again each frame until one points back in.
                if (way_x == 0)
                {
                    if (way_y == 0)
                    {
                        mouseBody.GetComponent<Rigidbody>().AddForce(speed, speed, 0); // 마우스 이동속도 증가

                        if (mousePosX > 0.4f)
                        {
                            MouseReset();
                        }
                        if (mousePosY > 0.5f)
                        {
                            MouseReset();
                        }

                    }
                    else if (way_y == 1)
                    {
                        mouseBody.GetComponent<Rigidbody>().AddForce(speed, 0, 0); // 마우스 이동속도 증가 
                        if (mousePosX > 0.4f)
                        {
                            MouseReset();
                        }
                    }
                    else if (way_y == 2)
                    {
                        mouseBody.GetComponent<Rigidbody>().AddForce(speed, -speed, 0); // 마우스 이동속도 증가 
                        if (mousePosX > 0.4f)
                        {
                            MouseReset();
                        }
                        if (mousePosY < -0.5f)
                        {
                            MouseReset();
                        }
                    }
                }
                else if (way_x == 1)
                {
                    if (way_y == 0)
                    {
                        mouseBody.GetComponent<Rigidbody>().AddForce(-speed, speed, 0); // 마우스 이동속도 증가 
                        if (mousePosX < -0.4f)
                        {
                            MouseReset();
                        }
                        if (mousePosY > 0.5f)
                        {
                            MouseReset();
                        }

                    }
                    else if (way_y == 1)
                    {
                        mouseBody.GetComponent<Rigidbody>().AddForce(-speed, 0, 0); // 마우스 이동속도 증가 
                        if (mousePosX < -0.4f)
                        {
                            MouseReset();
                        }
                    }
                    else if (way_y == 2)
                    {
                        mouseBody.GetComponent<Rigidbody>().AddForce(-speed, -speed, 0); // 마우스 이동속도 증가 
                        if (mousePosX < -0.4f)
                        {
                            MouseReset();
                        }
                        if (mousePosY < -0.5f)
                        {
                            MouseReset();
                        }
                    }

                }
            }
        }

    }

    void MouseReset()
    {
        _walkOn = true;
        timerOn = true;
        speed = 10f;
        // Random.Range with ints excludes the upper bound, so way_x is 0 or 1 and way_y is 0, 1 or
        // 2.
        way_x = Random.Range(0, 2);
        way_y = Random.Range(0, 3);
        // Rotate is relative, so the body turns 180° only when the new way_x differs from the
        // facing stored in leftChk. leftChk starts false, so a first pick of way_x 0 turns the
        // body.
        if(way_x == 0 && leftChk == true)
        {
            mouseBody.transform.Rotate(0, 0, 0);
            leftChk = true;
        }
        else if(way_x == 0 && leftChk == false)
        {
            mouseBody.transform.Rotate(0, 180, 0);
            leftChk = true;
        }
        else if (way_x == 1 && leftChk == true)
        {
            mouseBody.transform.Rotate(0, 180, 0);
            leftChk = false;
        }
        else if (way_x == 1 && leftChk == false)
        {
            mouseBody.transform.Rotate(0, 0, 0);
            leftChk = false;
        }
    }


    void OnClick() // 마우스 클릭 시
    {
        if (!GM.mainPopUpOpneChk) // 메인 메뉴 창일때 구분 
        {
            // Only a collider tagged "Mouse" counts as a catch.
            if (mouseBody.GetComponent<Collider>().tag == "Mouse")
            {
                // Invoke finds the method by name, so renaming MouseGetPopOn breaks the delayed
                // popup.
                Invoke("MouseGetPopOn", 1);
                speed = 0;
                GetComponent<Animator>().SetBool("dieChk", true);
                Debug.Log("mouse 누름");
                // Clearing the static flag stops the drain in Update for every instance.
                MouseEvtStart = false;
            }

        }
    }


    void MouseDelete()
    {
        _mouse.SetActive(false);
    }

    void MouseGetPopOn() //마우스 잡기 성공 팝업창이 뜬다.
    {
        GM.mouseGetPopOpen = true;
    }

}
