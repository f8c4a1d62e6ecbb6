/*
 * Runs one round of a ball-shooting game. Balls come from a fixed pool: some are laid out evenly
 * on a rotating border and the rest stand in a column below it. Each physics step moves the fired
 * ball upward until it either comes too close to a ball already on the border (a loss) or reaches
 * the border radius and sticks; it is a win once no unshot ball is left. PlayLevel rebuilds
 * everything for a level number: it recycles the pool, hides the number texts, builds the ring and
 * the column, then starts the motion. GameOver handles both outcomes with tweens, and its
 * callbacks either load the next level or reset the column and restart the motion. The in-flight
 * ball, the shoot list, the touchable gate and each ball's isInPool/isShooted flags are shared by
 * all of these steps.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GameScene : MonoBehaviour
{
    /// <summary>
    /// Applied to ring balls and stuck balls; NivelTipo1 pulses the border balls between this width
    /// and twice it.
    /// </summary>
    public float lineWidth = 0.3f;
    /// <summary>
    /// PlayLevel overwrites this, and OnSuccessComplete plays the level after it.
    /// </summary>
    public int currentLevel = 99;

    /// <summary>
    /// The ball currently in flight, or null. ShootBall refuses to fire while it is set, and
    /// FixedUpdate clears it on a hit or when the ball sticks.
    /// </summary>
    public BallNormal ballShooting;
    [HideInInspector]
    public BallNormal[] ballShootList;

    /// <summary>
    /// Uniform scale that Awake gives the center ball and both result objects.
    /// </summary>
    public float ballCenterRadius;

    public float ballRadius;

    /// <summary>
    /// Distance from CircleBorder's center at which a shot ball sticks; ring balls are placed at
    /// this same distance.
    /// </summary>
    public float radius;

    public Level LEVEL;
    /// <summary>
    /// Circle of ball which can rotate
    /// </summary>
    [HideInInspector]
    public BallCenter ballCenter;
    /// <summary>
    /// All ball on this circle
    /// </summary>
    public Transform CircleTransform;
    /// <summary>
    /// Circle in which ball can be shooted to
    /// </summary>
    public Transform CircleBorder;
    /// <summary>
    /// Result when player win
    /// </summary>
    public GameObject resultWin;
    /// <summary>
    /// Result when player lose
    /// </summary>
    public GameObject resultLose;

    public CanvasScaler canvasScaler;

    /// <summary>
    /// Palette indexed by the tens digit of the level; Awake forces every alpha to 1.
    /// </summary>
    public Color[] ballColor;

    private UIManager uiManager;

    public Color FailColor;

    public Color SuccessColor;

    public Color BackgroundColor;

    public Color BallColor;
    //Determine when to insert ad
    int gameTimes;

    void Awake()
    {
        uiManager = GetComponent<UIManager>();

        // Makes every palette entry fully opaque, whatever alpha was set in the inspector.
        for (int i = 0; i < ballColor.Length; i++)
        {
            ballColor[i].a = 1;
        }

        if(CircleTransform != null)
        {
            ballCenter = CircleTransform.GetComponent<BallCenter>();
        }

        //Circle's size
        Transform Circle = CircleTransform.Find("ball");
        Circle.localScale = new Vector3(ballCenterRadius, ballCenterRadius, ballCenterRadius);
        resultWin.transform.localScale = new Vector3(ballCenterRadius, ballCenterRadius, ballCenterRadius);
        resultLose.transform.localScale = new Vector3(ballCenterRadius, ballCenterRadius, ballCenterRadius);

        // The pool must exist before StartGame(false, ...) recycles ballPool.
        CreateBallPool();

        // With the flag false the level argument is unused; the board is hidden until a level is
        // played.
        StartGame(false, -1);

        Camera.main.backgroundColor = BackgroundColor;
    }

    public Color GetRandomBallColor()
    {
        var color = ballColor[UnityEngine.Random.Range(0, ballColor.Length)];
        return color;
    }

    public Color GetCurrentLevelColor()
    {
        // Uses the tens digit of level minus one, wrapped at 10. Level 25 gives 24/10 = 2, so
        // index 2; level 101 gives 100/10 = 10, and 10 % 10 = 0. The clamp keeps the index inside
        // a shorter palette.
        int index = (GameVar.level - 1) / 10 % 10;
        index = Mathf.Clamp(index, 0, ballColor.Length - 1);
        return ballColor[index];
    }

    /// <summary>
    /// True shows the board and plays the given level; false hides the board, hides every number
    /// text and returns all pool balls to the pool.
    /// </summary>
    public void StartGame(bool flag, int level)
    {
        GameHelper.SetActive(resultWin, false);
        GameHelper.SetActive(resultLose, false);
        if (flag)
        {
            GameHelper.SetActive(CircleTransform.gameObject, true);
            GameHelper.SetActive(CircleBorder.gameObject, true);
            PlayLevel(level);
        }
        else
        {
            GameHelper.SetActive(CircleTransform.gameObject, false);
            GameHelper.SetActive(CircleBorder.gameObject, false);
            HideAllNumbers();
            RecycleBallList(ballPool);
        }
    }

    void Update()
    {
        if (CircleTransform != null)
        {
            if (resultWin != null)
            {
                // The result objects follow CircleTransform every frame because type-1 levels move
                // it side to side.
                resultWin.transform.position = CircleTransform.position;
            }
            if (resultLose != null)
            {
                resultLose.transform.position = CircleTransform.position;
            }
        }

        if (uiManager.GetState() != UIManager.STATE_GAME)
        {
            return;
        }

        // Pressing X during play counts as a win.
        if (Input.GetKeyUp(KeyCode.X))
        {
            GameOver(true);
        }
    }

    void FixedUpdate()
    {
        if (ballShooting == null)
        {
            return;
        }

        // Speed is 20 / velocidadDisparo units per second, so a larger value is slower. For
        // example, 2 gives 10 units per second upward.
        ballShooting.transform.position += (1f / LEVEL.velocidadDisparo) * 20 * Time.fixedDeltaTime * Vector3.up;

        float distance = Vector3.Distance(ballShooting.transform.position, CircleBorder.position);
        bool distanciaRadioBaseA = false;
        if (distance <= radius)
        {
            distanciaRadioBaseA = true;
        }

        // The collision test runs before the radius test, so a ball near a stuck ball loses even
        // if it also reached the ring.
        if (CheckCollision(ballShooting.transform, ballRadius))
        {
            GameOver(false);
            ballShooting = null;
        }
        else if (distanciaRadioBaseA)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundIds.SOUND_SHOOT);

            Vector3 direction = ballShooting.transform.position - CircleBorder.position;

            // Snaps the ball onto the circle along its direction from the center. A ball at
            // (0,-9.8) with radius 10 moves to (0,-10). Parenting it to CircleBorder makes it
            // rotate with the ring and counts it in later collision checks.
            ballShooting.transform.position = CircleBorder.position + direction.normalized * radius;
            ballShooting.transform.parent = CircleBorder;
            ballShooting.SetLineWidth(lineWidth);
            ballShooting.ShowLine(LEVEL.mostrarLineas);
            ballShooting = null;

            // Touch stays enabled only if some ball in the list is still unshot; otherwise the
            // level is won.
            touchable = false;

            for (int i = 0; i < ballShootList.Length; i++)
            {
                if (!ballShootList[i].isShooted)
                {
                    touchable = true;
                    break;
                }
            }

            if (!touchable)
            {
                GameOver(true);
            }
        }
    }

    /// <summary>
    /// Reports a hit when any child of CircleBorder is closer than ten times the given radius; a
    /// radius of 0.5 gives a 5-unit threshold. The ball in flight is not yet a child while this
    /// runs, so it cannot hit itself.
    /// </summary>
    public bool CheckCollision(Transform ballShooting, float radius)
    {
        for (int i = 0; i < CircleBorder.childCount; i++)
        {
            Transform circle = CircleBorder.GetChild(i);
            float distance = Vector3.Distance(circle.transform.position, ballShooting.position);
            if (distance < radius * 10)
            {
                return true;
            }
        }

        return false;
    }

    void OnSuccessStart()
    {

    }

    void OnSuccessComplete()
    {
        // The camera slides out to x = 50 and jumps to -50; the next level is built while it is
        // off-screen, and then the camera slides back to 0.
        int nextLevel = currentLevel;
        nextLevel++;

        int nuevoLevel = ComprobarNuevoMundo(nextLevel - 1);
        nuevoLevel = 1;
        if (nuevoLevel == 1)
        {
            Camera.main.transform.DOMove(new Vector3(50, Camera.main.transform.position.y, -10), 0.3f)
                .OnComplete(() =>
                {
                    Camera.main.transform.position = new Vector3(-50, Camera.main.transform.position.y, -10);
                    PlayLevel(nextLevel);
                    Camera.main.transform.DOMove(new Vector3(0, Camera.main.transform.position.y, -10), 0.3f);
                });
        }
        else if (nuevoLevel == 2)
        {
            Camera.main.transform.DOMove(new Vector3(-100, Camera.main.transform.position.y, -10), 0.3f)
                .OnComplete(() =>
                {
                    PlayLevel(nextLevel);
                    Camera.main.transform.DOMove(new Vector3(0, Camera.main.transform.position.y, -10), 0.3f).SetDelay(1.5f);
                });
        }
        else if (nuevoLevel == 3)
        {
            Camera.main.transform.DOMove(new Vector3(0, -100, -10), 0.3f)
                .OnComplete(() =>
                {
                    PlayLevel(nextLevel);
                    Camera.main.transform.DOMove(new Vector3(0, 2, -10), 0.3f).SetDelay(3f);
                });
        }
        else if (nuevoLevel == 4)
        {
            Camera.main.transform.DOMove(new Vector3(100, Camera.main.transform.position.y, -10), 0.3f)
                .OnComplete(() =>
                {
                    PlayLevel(nextLevel);
                    Camera.main.transform.DOMove(new Vector3(0, Camera.main.transform.position.y, -10), 0.3f).SetDelay(1.5f);
                });
        }
    }

    void GameOver(bool isWin)
    {
        touchable = false;

        if (isWin)
        {
            GameHelper.SetActive(resultWin, true);
            gameTimes += 2;

            // A repeated pass pays 1 and a first pass pays 10; UpdateMoney receives the old and
            // new totals.
            if (GameVar.GetLevelPassed(LEVEL.levelNumber))
            {
                GameVar.AddMoney(1);
                uiManager.UpdateMoney(GameVar.Diamond - 1, GameVar.Diamond);
            }
            else
            {
                GameVar.SetLevelPassed(LEVEL.levelNumber);
                GameVar.AddMoney(10);
                uiManager.UpdateMoney(GameVar.Diamond - 10, GameVar.Diamond);
            }
            // This is set to the current level even when an earlier level is replayed.
            GameVar.MaxLevelPassed = LEVEL.levelNumber;

            OnSuccessStart();

            Color colorFrom = BackgroundColor;
            Color colorTo = SuccessColor;

            float delay = 0.1f;

            Camera.main.backgroundColor = colorFrom;
            Camera.main.DOColor(colorTo, delay);

            // The border grows to twice its size over 0.4 s and then shrinks back.
            // OnSuccessComplete runs when the growth ends, not after the shrink.
            CircleBorder.DOScale(Vector3.one * 2, delay * 4)
                .OnComplete(() =>
                {
                    CircleBorder.DOScale(Vector3.one, delay * 4).OnComplete(() =>
                    {
                        Camera.main.DOColor(colorFrom, delay);
                    });

                    OnSuccessComplete();

                });

        }
        else
        {
            GameHelper.SetActive(resultLose, true);
            Singleton<SoundManager>.Instance.PlaySound(SoundIds.SOUND_FAIL);
            gameTimes += 1;

            //hide all tween before player can restart again 
            LeanTween.cancelAll();
            DOTween.KillAll();
            StopAllCoroutines();

            touchable = false;

            Color colorFrom = BackgroundColor;
            Color colorTo = FailColor;

            float delay = 0.3f;

            Camera.main.backgroundColor = colorFrom;
            Camera.main.DOColor(colorTo, delay).OnComplete(() =>
            {

                // After the red flash and one more delay (the true argument makes the wait ignore
                // time scale), the shot balls, which include those stuck to the ring, slide back
                // into the column. They are unmarked and re-parented, touch returns, and the
                // motion restarts, so the same level is retried while the original ring balls stay
                // in place.
                DOVirtual.DelayedCall(delay, () =>
                {
                    float fx = CircleTransform.position.x;
                    Tweener lastTween = null;
                    // Only the last ball's tween gets the completion callback; all share one
                    // duration, so it finishes no earlier than the others. An empty list would
                    // leave lastTween null.
                    for (int i = 0; i < ballShootList.Length; i++)
                    {
                        ballShootList[i].ShowLine(false);
                        lastTween = ballShootList[i].transform.DOMove(new Vector3(fx, ballShootPosStart - i * ballShootPosDelta), 0.2f);
                    }
                    lastTween.OnComplete(() =>
                    {
                        for (int i = 0; i < ballShootList.Length; i++)
                        {
                            ballShootList[i].isShooted = false;
                            ballShootList[i].transform.parent = CircleTransform;
                        }
                        touchable = true;
                        GameHelper.SetActive(resultLose, false);
                        LaunchRotateCircle();
                    });

                }, true);

                Camera.main.DOColor(colorFrom, delay).SetDelay(delay).OnComplete(() =>
                {
                    Camera.main.DOColor(colorFrom, delay).SetDelay(delay/2);
                });
            });

            Camera.main.transform.DOShakePosition(delay, 1, 10).OnComplete(() =>
            {

            });
        }

        // A win adds 2 and a loss adds 1, so for example five wins trigger an ad and 10 is taken
        // off the count.
        if (gameTimes >= 10)
        {
            gameTimes -= 10;
            AdHelper.ShowInstitialAds();
        }
    }


    /// <summary>
    /// Maps the last digit: 1–8 gives 1 and 9 gives 2. A multiple of 100 (including 0) gives 3, and
    /// any other value, such as another multiple of 10, gives 4. For example, 15→1, 19→2, 200→3,
    /// 30→4.
    /// </summary>
    int ComprobarNuevoMundo(int nivelComprobar)
    {
        int returnInt;

        if (nivelComprobar % 10 >= 1 && nivelComprobar % 10 <= 8)
        {
            returnInt = 1;
        }
        else if (nivelComprobar % 10 == 9)
        {
            returnInt = 2;
        }
        else if (nivelComprobar % 100 == 0)
        {
            returnInt = 3;
        }
        else
        {
            returnInt = 4;
        }

        return returnInt;
    }

    public void ShootBall()
    {
        // Only one ball is in flight at a time, and only while touch is enabled.
        if (ballShooting != null || !touchable)
        {
            return;
        }

        Debug.Log("fire ball!");

        // Picks the first unshot ball in array order, which is the top of the column.
        for (int i = 0; i < ballShootList.Length; i++)
        {
            if (!ballShootList[i].isShooted)
            {
                ballShooting = ballShootList[i];
                ballShootList[i].isShooted = true;
                break;
            }
        }

        if (ballShooting != null)
        {
            // The remaining unshot balls slide up to fill the slots from the top. After the first
            // shot, ball 1 moves to y = -28 and ball 2 to y = -31.3.
            int index = 0;
            for (int i = 0; i < ballShootList.Length; i++)
            {
                if (ballShootList[i].isShooted)
                {
                    continue;
                }

                ballShootList[i].transform.DOMove(new Vector3(CircleTransform.position.x, ballShootPosStart - index * ballShootPosDelta), 0.15f);
                index++;
            }
        }
    }

    /// <summary>
    /// Detaches every list ball and lines them up at x = 0 without re-parenting them to
    /// CircleTransform.
    /// </summary>
    public void RestartLevel()
    {
        for (int i = 0; i < ballShootList.Length; i++)
        {
            ballShootList[i].transform.parent = null;
            ballShootList[i].isShooted = false;
            ballShootList[i].transform.position = new Vector3(0, ballShootPosStart - i * ballShootPosDelta);
        }
    }

    public void PlayLevel(int level)
    {

        LEVEL = new Level(level);
        currentLevel = level;
        GameVar.level = level;

        Debug.Log("----level: " + LEVEL);

        // Uses the same tens-digit index as GetCurrentLevelColor.
        int index = (level - 1) / 10 % 10;
        index = Mathf.Clamp(index, 0, ballColor.Length - 1);
        BallColor = ballColor[index];

        uiManager.UpdateLevelColor(level, BallColor);

        // Hiding the texts and recycling the whole pool frees them for reuse. GetAvailableText
        // takes the first inactive Text, and GetAvailableBallFromPool returns null once all 30
        // balls are taken, so ring plus list must fit in the pool.
        HideAllNumbers();
        RecycleBallList(ballPool);
        ballCenter.SetNumber(GetAvailableText(), LEVEL.levelNumber, canvasScaler);
        ballCenter.SetFontSize(44);
        ballCenter.SetRadius(this.radius);
        ballCenter.SetBallColor(BallColor);

        CreateBallOnCircle();

        CreateListBalls();

        LaunchRotateCircle();
    }

    public void EnableTouch()
    {
        touchable = true;
    }

    void CreateBallOnCircle()
    {
        // The border transform is reset so the angle trick below starts from a known pose.
        CircleBorder.position = Vector3.zero;
        CircleBorder.rotation = Quaternion.identity;
        CircleBorder.localScale = Vector3.one;

        for (int i = 0; i < LEVEL.numberDotsOnCircle; i++)
        {
            // Before each ball, the border is turned to i·360/n degrees; the ball is then placed
            // at world (0,-radius) and parented. Each ball therefore lands at a different local
            // angle, and with n = 4 they sit 90 degrees apart.
            CircleBorder.rotation = UnityEngine.Quaternion.Euler(new Vector3(0, 0, i * 360f / LEVEL.numberDotsOnCircle));

            BallNormal ball = GetAvailableBallFromPool();

            GameHelper.SetActive(ball, true);

            
            ball.SetNumber(GetAvailableText(), i + 1, canvasScaler);
            ball.SetNumberVisible(false);
            ball.SetBallColor(BallColor);
            ball.SetLineWidth(lineWidth);
            ball.ShowLine(LEVEL.mostrarLineas);

            Transform go = ball.transform;
            go.name = "ballCircle" + i;
            go.position = new Vector3(0, -radius, 0);
            go.parent = CircleBorder;
            // The scale is set after parenting; the border's scale was reset to one above.
            go.localScale = new Vector3(ballRadius, ballRadius, ballRadius);
            go.rotation = Quaternion.identity;
            go.gameObject.SetActive(true);

        }

    }
    /// <summary>
    /// Create list ball which can be shooted to circle
    /// </summary>
    void CreateListBalls()
    {
        // Labels count down, so with 3 balls the column reads 3, 2, 1 from the top.
        int number = LEVEL.numberDotsToCreate;

        ballShootList = new BallNormal[number];

        for (int i = 0; i < number; i++)
        {
            ballShootList[i] = GetAvailableBallFromPool();

            GameHelper.SetActive(ballShootList[i], true);

            ballShootList[i].SetNumber(GetAvailableText(), number - i, canvasScaler);
            ballShootList[i].SetNumberVisible(true);
            ballShootList[i].SetBallColor(BallColor);
            ballShootList[i].SetFontSize(24);
            ballShootList[i].ShowLine(false);
            ballShootList[i].isShooted = false;

            Transform go = ballShootList[i].transform;
            go.name = "ballList" + i;
            go.position = new Vector3(0, ballShootPosStart - i * ballShootPosDelta, 0);
            go.localScale = new Vector3(ballRadius, ballRadius, ballRadius);
            go.parent = CircleTransform;
            go.rotation = Quaternion.identity;
            go.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shared by NivelTipo1 and NivelTipo2 so either can kill the running type-0 spin.
    /// </summary>
    Sequence sequence;

    void NivelTipo1()
    {

        LeanTween.cancelAll();
        // Places the column holder at the level's offsets, measured from the border's height.
        CircleTransform.transform.position = new Vector3(LEVEL.cantidadMoverFilaPuntosX, LEVEL.cantidadMoverFilaPuntosY + CircleBorder.transform.position.y);

        if (sequence != null)
            sequence.Kill();
        sequence = DOTween.Sequence();

        // Pulses the line width over six yoyo loops of 0.2 s before the spin.
        sequence.Append(DOVirtual.Float(lineWidth, 2 * lineWidth, 0.2f, (v) =>
        {
            // Queried on every tween update, so balls stuck since the pulse began are included.
            BallNormal[] childBalls = CircleBorder.gameObject.GetComponentsInChildren<BallNormal>();
            foreach (BallNormal b in childBalls)
            {
                b.SetLineWidth(v);
            }

        }).SetLoops(6, LoopType.Yoyo));

        if (LEVEL.rotateLoopType == LoopType.Incremental)
        {
            // The random integer is 360–499 degrees, scaled by rotateVector. The step callback
            // re-enters NivelTipo1, which kills this sequence and builds a new one with a fresh
            // angle, so the motion keeps repeating.
            sequence.Append(CircleBorder.DORotate(LEVEL.rotateVector * UnityEngine.Random.Range(360, 500), LEVEL.rotateDelay, RotateMode.FastBeyond360).SetEase(LEVEL.rotateEase))
            .SetLoops(1, LEVEL.rotateLoopType);
        }
        else
        {
            sequence.Append(CircleBorder.DORotate(LEVEL.rotateVector * UnityEngine.Random.Range(360, 500), LEVEL.rotateDelay, RotateMode.FastBeyond360).SetEase(LEVEL.rotateEase))
            .SetLoops(2, LEVEL.rotateLoopType);
        }
        sequence.OnStepComplete(NivelTipo1);

        sequence.Play();

    }

    void NivelTipo2()
    {
        LeanTween.cancelAll();
        // Stops a type-0 spin without completing it, so its step callback cannot restart NivelTipo1.
        if (sequence != null)
            sequence.Kill();
        CircleBorder.transform.rotation = new Quaternion(0, 0, 0, 0);
        // A loop count of -1 repeats the full turn without end, after the level's start delay.
        LeanTween.rotateAround(CircleBorder.gameObject, LEVEL.rotateVector, 360, LEVEL.levelVelocidad).setDelay(LEVEL.esperarParaEmpezar).setLoopCount(-1);

        // Shifts the holder left by the move amount and then ping-pongs its x toward that amount
        // without end.
        CircleTransform.transform.position = new Vector3(CircleTransform.transform.position.x - LEVEL.cantidadMoverFilaPuntosX, 0);
        LeanTween.moveX(CircleTransform.gameObject, LEVEL.cantidadMoverFilaPuntosX, LEVEL.velocidadMoverBolasPingPong).setLoopPingPong(-1);
    }

    void LaunchRotateCircle()
    {
        GameHelper.SetActive(resultWin, false);
        GameHelper.SetActive(resultLose, false);
        touchable = true;
        // A tipoDeNivel other than 0 or 1 gets no motion, but touch is still enabled.
        if (LEVEL.tipoDeNivel == 0)
        {
            NivelTipo1();
        }
        if (LEVEL.tipoDeNivel == 1)
        {
            NivelTipo2();
        }

    }


    public BallNormal ballPrefab;

    /// <summary>
    /// The pool size caps how many balls a level can place, ring and column together.
    /// </summary>
    private const int MAX_POOL_COUNT = 30;

    public BallNormal[] ballPool;

    public UnityEngine.UI.Text[] textNumberPool;

    /// <summary>
    /// Instantiates every ball once, inactive and unparented, and marks each one as available.
    /// </summary>
    void CreateBallPool()
    {


        ballPool = new BallNormal[MAX_POOL_COUNT];

        for (int i = 0; i < MAX_POOL_COUNT; i++)
        {

            BallNormal go = (BallNormal)GameObject.Instantiate(ballPrefab);
            go.name = "ball" + i;
            go.gameObject.SetActive(false);
            go.isInPool = true;
            go.isShooted = false;
            go.transform.parent = null;

            ballPool[i] = go;

        }
    }

    /// <summary>
    /// Linear scan for the first ball marked available. It claims that ball by clearing the flag,
    /// or returns null when none is left.
    /// </summary>
    BallNormal GetAvailableBallFromPool()
    {
        for (int i = 0; i < ballPool.Length; i++)
        {
            if (ballPool[i].isInPool)
            {
                ballPool[i].isInPool = false;
                return ballPool[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Deactivates, detaches and unmarks the ball so GetAvailableBallFromPool can hand it out
    /// again.
    /// </summary>
    void RecycleBallIntoPool(BallNormal ball)
    {
        if (ball == null)
        {
            return;
        }
        ball.gameObject.SetActive(false);
        ball.transform.parent = null;
        ball.isInPool = true;
        ball.isShooted = false;
    }

    void RecycleBallList(BallNormal[] ballList)
    {
        if (ballList == null)
        {
            return;
        }

        for (int i = 0; i < ballList.Length; i++)
        {
            if (ballList[i] == null)
            {
                continue;
            }
            this.RecycleBallIntoPool(ballList[i]);
        }
    }

    /// <summary>
    /// Column layout: ball i sits at y = -28 - 3.3·i, so i = 2 is at -34.6.
    /// </summary>
    private float ballShootPosStart = -28f;
    private float ballShootPosDelta = 3.3f;

    /// <summary>
    /// Gates ShootBall. It is cleared on game over and when the last ball sticks, and set again
    /// when motion starts.
    /// </summary>
    private bool touchable = true;

    public void HideAllNumbers()
    {
        if (textNumberPool == null)
        {
            return;
        }

        for (int i = 0; i < textNumberPool.Length; i++)
        {
            if (textNumberPool[i] == null)
            {
                continue;
            }
            GameHelper.SetActive(textNumberPool[i].gameObject, false);
        }
    }

    /// <summary>
    /// Finding text from pool to display number on ball
    /// </summary>
    public Text GetAvailableText()
    {
        // Returns the first Text whose component is not active, or null when all of them are in
        // use.
        for (int i = 0; i < textNumberPool.Length; i++)
        {
            if (textNumberPool[i].IsActive())
            {
                continue;
            }
            return textNumberPool[i];
        }

        return null;
    }
}
