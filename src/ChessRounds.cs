/*
 * Drives the round cycle. A two-second delay tween leads into FinallyNewRound, which pays gold and
 * experience, reforms the pack unless it is locked, and refreshes the main widget. It then starts
 * the next round's banner if both sides still have HP. FightPhazeStart runs a 60-second fight
 * timer that Update counts down; when the timer runs out, or Space is pressed, NewRound schedules
 * the next FinallyNewRound. ReadyForNext allows only one such transition to be pending at a time.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using TMPro;

public class ChessRounds : MonoBehaviour
{
    public int CurrentRound;
    public float FightTimer;

    public bool FightProcessing;

    public ChessEnemyAI Enemy;

    public MainPopVidget MainPop;
    public ChessGameplay Gameplay;

    public ChessGUI GUI;
    public RectTransform Extra;

    public ShowBegins Show;
    public GamplayField GameField;
    public FieldData FieldDat;

    public TextMeshProUGUI TimerT;



    private bool ReadyForNext;

    public LockChessBtn LockBtn;
    // Start is called before the first frame update
    void Start()
    {
        CurrentRound = 0;
        FightProcessing = false;

        // A 0.01-second scale tween to the current unit scale serves as a short delay before the
        // first round starts.
        transform.DOScale(new Vector3(1,1,1), 0.01f).OnComplete(FirstRound);

    }

    public bool CheckIfNotNeutral()
    {
        return true;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            NewRound();
        }

        if(FightProcessing)
        {
            FightTimer -= Time.deltaTime;
            if(FightTimer <= 0)
            {
                FightProcessing = false;
                NewRound();
            }
            // The shown time is floored, so 59.7 seconds left reads as 59.
            TimerT.text = Mathf.FloorToInt(FightTimer).ToString();
        }

        
    }

    public void FightPhazeStart()
    {
            GameField.PreRoundCopy();


            GUI.CloseAll();
            GUI.HideControls();
            GUI.AllowControls = false;


            FightProcessing = true;
            FightTimer = 60;

            // The timer label is moved on screen for the fight, and FinallyNewRound moves it back
            // off screen to (-900, 0).
            TimerT.GetComponent<RectTransform>().anchoredPosition = new Vector2(86, -120);


        GameField.CheckIfFightOver();
    }

    public void FinallyNewRound()
    {
        ReadyForNext = true;
        // A fight that Space cut short, even one its banner started after the press, ends here.
        FightProcessing = false;

        TimerT.GetComponent<RectTransform>().anchoredPosition = new Vector2(-900, 0);


        Extra.anchoredPosition = new Vector2(50, 60);
        CurrentRound++;
        Enemy.PreRound(CurrentRound);

        FieldDat.PlayerPreRound();
        GUI.AllowControls = true;

        // Interest is a tenth of current gold, rounded down and capped at 5. A round bonus
        // follows: 1, 2 or 3 in rounds 1 to 3, and 5 from round 4 on. With 37 gold in round 5 that
        // gives 37 + 3 + 5 = 45, and the total is then capped at 100.
        Gameplay.Gold +=  Mathf.Min(Mathf.FloorToInt(Gameplay.Gold/10),5);
        if(CurrentRound == 1)
        {
            Gameplay.Gold += 1;
        }
        if(CurrentRound == 2)
        {
            Gameplay.Gold += 2;
        }
        if(CurrentRound == 3)
        {
            Gameplay.Gold += 3;
        }
        if(CurrentRound >= 4)
        {
            Gameplay.Gold += 5;
        }

        if(Gameplay.Gold >= 100)
        {
            Gameplay.Gold = 100;
        }

        Gameplay.AddExp(1);

        // FormPack runs only while LockBtn is not locked.
        if (!LockBtn.Locked)
        {
            GetComponent<ChessGameplay>().FormPack();
        }

        MainPop.FormVidget();

        

        bool PlayerAlive = false;
        bool EnemyAlive = false;

        if(Gameplay.Hp > 0 )
        {PlayerAlive = true;}
        else { GUI.ShowLooser(); }

        if(Enemy.Hp > 0)
        {EnemyAlive = true;}
        else { GUI.ShowWinner(); }



        if(EnemyAlive && PlayerAlive)
        {
            Show.BeginningOfRound();
        }
    }

    public void NewRound()
    {
        if(ReadyForNext)
        {
            // The flag is cleared before scheduling, so further calls, such as repeated Space
            // presses, do nothing until FinallyNewRound sets it again.
            ReadyForNext = false;
            // Moving to its own current X changes nothing; the tween only provides a two-second
            // delay before FinallyNewRound.
            transform.DOLocalMoveX(transform.localPosition.x, 2f).OnComplete(FinallyNewRound);
        }
    }

    public void FirstRound()
    {
        transform.DOLocalMoveX(transform.localPosition.x, 2f).OnComplete(FinallyNewRound);
    }

}
