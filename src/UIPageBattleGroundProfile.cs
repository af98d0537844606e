/*
 * Builds a battleground profile. Per-statistic RPC handlers turn counts into display strings, and
 * Rebuild copies those strings into NGUI labels. Wins, draws and losses each add to a running game
 * total, and the win rate, medal, average time and per-game averages all divide by it, so those
 * three counts must arrive first. Each enable resets the counters, reads the nickname from HQ,
 * feeds the fixed values in test_make through the same handlers, and then calls Rebuild so the
 * labels show the result at once.
 */
using UnityEngine;

public class UIPageBattleGroundProfile : UIPage
{
    /// <summary>
    /// Each public string is filled by a handler and kept out of serialization. The UILabel beside
    /// it is where Rebuild writes it.
    /// </summary>
    [System.NonSerialized]
    public string nickname;
    public UILabel _nickname;

    [System.NonSerialized]
    public string wincount;
    public UILabel _wincount;

    [System.NonSerialized]
    public string drawcount;
    public UILabel _drawcount;

    [System.NonSerialized]
    public string losecount;
    public UILabel _losecount;

    /// <summary>
    /// Wins alone, used as the numerator of the win rate.
    /// </summary>
    private int win_gamecount = 0;

    /// <summary>
    /// Sum of wins, draws and losses since the last reset. It is the divisor for the win rate, the
    /// average time and the per-game averages.
    /// </summary>
    private int total_gamecount = 0;

    private int i_min = 0;

    private int i_sec = 0;

    private string s_min = "";

    private string s_sec = "";

    [System.NonSerialized]
    public string avg_time;
    public UILabel _avg_timecount;

    /// <summary>
    /// Win rate in percent, used to choose the medal.
    /// </summary>
    private float _rate = 0.0f;

    [System.NonSerialized]
    public string rating;
    public UILabel _rating;

    [System.NonSerialized]
    public string ranking;
    public UILabel _ranking;

    private float f_perwin;

    [System.NonSerialized]
    public string perwin;
    public UILabel _perwin;

    /// <summary>
    /// Has no initial value; it is set only when the win rate is computed from a nonzero total.
    /// </summary>
    [System.NonSerialized]
    public string medalname;
    public UISprite _medalicon;
    public UILabel _medalname;

    [System.NonSerialized]
    public string total_kill;
    public UILabel _total_kill;

    [System.NonSerialized]
    public string total_death;
    public UILabel _total_death;

    [System.NonSerialized]
    public string total_unitkill;
    public UILabel _total_unitkill;

    private float f_avgkillcount;

    [System.NonSerialized]
    public string avg_kill;
    public UILabel _avg_kill;

    private float f_avgdeathcount;

    [System.NonSerialized]
    public string avg_death;
    public UILabel _avg_death;

    private float f_avgunitkillcount;

    [System.NonSerialized]
    public string avg_unitkill;
    public UILabel _avg_unitkill;

    private Transform _transform;

    /// <summary>
    /// Awake sets this to the first instance that wakes, and later instances do not replace it.
    /// </summary>
    private static UIPageBattleGroundProfile _instance = null;
    public static UIPageBattleGroundProfile instance
    {
        get { return UIPageBattleGroundProfile._instance; }
    }

    void Awake()
    {
        if (UIPageBattleGroundProfile._instance == null)
        {
            UIPageBattleGroundProfile._instance = this;
        }
    }

    void OnInit()
    {
        _transform = transform;
    }

    void OnEnable()
    {
        // The data is loaded first and then Rebuild runs, so the labels show what the handlers
        // have just produced.
        call_profiledata();

        Rebuild();
    }

    public void Rebuild()
    {
        _nickname.text = nickname;
        _wincount.text = wincount;
        _drawcount.text = drawcount;
        _losecount.text = losecount;
        _avg_timecount.text = avg_time;
        _rating.text = rating;
        _ranking.text = ranking;
        _perwin.text = perwin;

        // The medal name serves both as the icon's sprite name and as the label text.
        _medalicon.spriteName = medalname;
        _medalname.text = medalname;

        _total_kill.text = total_kill;
        _total_death.text = total_death;
        _total_unitkill.text = total_unitkill;
        _avg_kill.text = avg_kill;
        _avg_death.text = avg_death;
        _avg_unitkill.text = avg_unitkill;
    }

    // 받아온 데이터들
    public void call_profiledata()
    {
        // 초기화
        win_gamecount = 0;
        // The count handlers add to total_gamecount, so without this reset each enable would stack
        // the new counts on top of the old ones.
        total_gamecount = 0;
        _rate = 0.0f;

        Rec_BattleGround_nickname();

         // 임시 테스트용
        test_make();
    }

    // 임시 테스트용
    private void test_make()
    {
        // Trace: wins 5, draws 1 and losses 4 give a total of 10 and a win rate of 50.00%, hence
        // "Warrior". 1250 over 10 games gives 125 seconds, shown as "02:05". Kills 37, deaths 10
        // and unit kills 200 give the averages "3.70", "1.00" and "20.00".
        Rec_BattleGround_wincount(5);
        Rec_BattleGround_drawcount(1);
        Rec_BattleGround_losecount(4);
        Rec_BattleGround_timecount(1250);

        Rec_BattleGround_ratecount(1020);
        Rec_BattleGround_rankcount(9988);

        Rec_BattleGround_totalkillcount(37);
        Rec_BattleGround_totaldeathcount(10);
        Rec_BattleGround_totalunitkillcount(200);
    }

    // 닉네임 받기
    private void Rec_BattleGround_nickname()
    {
        // HQ.instance is tested with Unity's object truthiness, so a missing or destroyed HQ gives
        // an empty nickname.
        if (HQ.instance)
        {
            nickname = HQ.instance.nickname;
        }
        else
        {
            nickname = string.Empty;
        }
    }

    // 승리 횟수
    [RPC]
    void Rec_BattleGround_wincount(uint win)
    {
        // A zero win count leaves both counters at their reset values.
        if (win > 0)
        {
            wincount = win.ToString();
            // The win count is assigned, not added: a repeated call replaces the numerator but
            // adds to the total again.
            win_gamecount = (int)win;
            total_gamecount += (int)win;
        }
        else
        {
            wincount = "0";
        }
    }

    // 무승부 횟수
    [RPC]
    void Rec_BattleGround_drawcount(uint draw)
    {
        if (draw > 0)
        {
            drawcount = draw.ToString();
            total_gamecount += (int)draw;
        }
        else
        {
            drawcount = "0";
        }
    }

    // 패배 횟수
    [RPC]
    void Rec_BattleGround_losecount(uint lose)
    {
        // Both branches compute the win rate here, so wins and draws must be received before
        // losses.
        if (lose > 0)
        {
            losecount = lose.ToString();
            total_gamecount += (int)lose;

            Rec_BattleGround_perwin();
        }
        else
        {
            losecount = "0";

            Rec_BattleGround_perwin();
        }
    }

    // 평균 시간
    [RPC]
    void Rec_BattleGround_timecount(uint time)
    {
        // Divides the total duration by the games played, and uint division truncates. Example:
        // 1255 over 10 games gives 125.
        if (total_gamecount > 0)
        {
            time = (uint)time / (uint)total_gamecount;
        }
        else
        {
            time = 0;
        }

        if (time > 0)
        {
            // Example: 125 seconds is 2 minutes and 5 seconds, and the D2 format pads each part to
            // two digits.
            i_min = (int)time / 60;

            i_sec = (int)time % 60;

            s_min = string.Format("{0:D2}", i_min);

            s_sec = string.Format("{0:D2}", i_sec);

            avg_time = s_min + ":" + s_sec;
        }
        else
        {
            avg_time = "00:00";
        }
    }

    // 경쟁력
    [RPC]
    void Rec_BattleGround_ratecount(uint rate)
    {
        if (rate > 0)
        {
            rating = rate.ToString();
        }
        else
        {
            rating = "0";
        }
    }

    // 순위
    [RPC]
    void Rec_BattleGround_rankcount(uint rank)
    {
        if (rank > 0)
        {
            ranking = rank.ToString();
        }
        else
        {
            ranking = "0";
        }
    }

    // 승률
    void Rec_BattleGround_perwin()
    {
        if (total_gamecount > 0)
        {
            // Example: 5 wins out of 10 games gives 50, shown as "50.00%".
            f_perwin = ((float)win_gamecount / (float)total_gamecount) * 100.0f;

            perwin = f_perwin.ToString("F2") + "%";

            _rate = f_perwin;

            Rec_BattleGround_medalname();
        }
        else
        {
            // With no games, _rate and medalname are left as they were.
            perwin = "0%";
        }
    }

    // 계급 명
    void Rec_BattleGround_medalname()
    {
        // Nested thresholds on the win rate: below 50 is Fighter, 50 to under 60 is Warrior, 60 to
        // under 70 is Hero, 70 to under 80 is Champion, and 80 or more is Celestial.
        if (_rate >= 50.0f)
        {
            if (_rate >= 60.0f)
            {
                if (_rate >= 70.0f)
                {
                    if (_rate >= 80.0f)
                    {
                        medalname = "Celestial";
                    }
                    else
                    {
                        medalname = "Champion";
                    }
                }
                else
                {
                    medalname = "Hero";
                }
            }
            else
            {
                medalname = "Warrior";
            }
        }
        else
        {
            medalname = "Fighter";
        }
    }

    // 총 킬 수
    [RPC]
    void Rec_BattleGround_totalkillcount(uint kill)
    {
        // A zero kill total leaves avg_kill unchanged; only a positive total computes the average.
        if (kill > 0)
        {
            total_kill = kill.ToString();
            Rec_BattleGround_avgkillcount((int)kill);
        }
        else
        {
            total_kill = "0";
        }
    }

    // 경기당 평균 킬 수
    void Rec_BattleGround_avgkillcount(int killcount)
    {
        if (killcount > 0)
        {
            // Divides by total_gamecount, so the three count handlers must run first. Example: 37
            // kills over 10 games gives "3.70".
            f_avgkillcount = (float)killcount / (float)total_gamecount;

            avg_kill = f_avgkillcount.ToString("F2");
        }
        else
        {
            avg_kill = string.Empty;
        }
    }

    // 총 데스 수
    [RPC]
    void Rec_BattleGround_totaldeathcount(uint death)
    {
        if (death > 0)
        {
            total_death = death.ToString();
            Rec_BattleGround_avgdeathcount((int)death);
        }
        else
        {
            total_death = "0";
        }
    }

    // 경기당 평균 데스 수
    void Rec_BattleGround_avgdeathcount(int deathcount)
    {
        if (deathcount > 0)
        {
            f_avgdeathcount = (float)deathcount / (float)total_gamecount;

            avg_death = f_avgdeathcount.ToString("F2");
        }
        else
        {
            avg_death = string.Empty;
        }
    }

    // 총 유닛 킬 수
    [RPC]
    void Rec_BattleGround_totalunitkillcount(uint unitkill)
    {
        if (unitkill > 0)
        {
            total_unitkill = unitkill.ToString();

            Rec_BattleGround_avgunitkillcount((int)unitkill);
        }
        else
        {
            total_unitkill = "0";
        }
    }

    // 경기당 평균 유닛 킬 수
    void Rec_BattleGround_avgunitkillcount(int unitkillcount)
    {
        if (unitkillcount > 0)
        {
            f_avgunitkillcount = (float)unitkillcount / (float)total_gamecount;

            avg_unitkill = f_avgunitkillcount.ToString("F2");
        }
        else
        {
            // This fallback is "0", while the kill and death averages fall back to an empty
            // string.
            avg_unitkill = "0";
        }
    }
}
