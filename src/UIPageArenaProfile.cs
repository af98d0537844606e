/*
 * Holds one player's arena record as display strings and copies them into NGUI labels when Rebuild
 * runs. Each statistic arrives through its own RPC handler, which formats the number and, for
 * wins, draws and losses, adds to a running game total. The win rate, medal name, average time and
 * per-game averages are all computed from that total, so the three counts must arrive before the
 * time, kill, death and unit-kill values. Enabling the page runs call_profiledata, which clears
 * the running counters and reads the nickname from HQ. The labels show new values only when
 * Rebuild is called.
 */
using UnityEngine;

public class UIPageArenaProfile : UIPage
{
    /// <summary>
    /// Each public string is filled by a handler and kept out of Unity serialization. The UILabel
    /// beside it is the inspector-assigned label that Rebuild writes it to.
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
    /// Sum of wins, draws and losses received since the last call_profiledata. It is the divisor
    /// for the win rate, the average time and every per-game average.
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
    /// Win rate in percent. Rec_Arena_medalname reads it to pick the medal.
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
    /// Starts as "Fighter" and is reassigned only when the win rate is computed from a nonzero
    /// total.
    /// </summary>
    [System.NonSerialized]
    public string medalname = "Fighter";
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
    private static UIPageArenaProfile _instance = null;
    public static UIPageArenaProfile instance
    {
        get { return UIPageArenaProfile._instance; }
    }

    void Awake()
    {
        if (UIPageArenaProfile._instance == null)
        {
            UIPageArenaProfile._instance = this;
        }
    }

    void OnInit()
    {
        _transform = transform;
    }

    public void OnEnable()
	{
        call_profiledata();
	}

    public void OnDisable()
    {

    }


    public void Rebuild()
    {
        // Copies each formatted string into its label as it is; nothing is recomputed here.
        _nickname.text = nickname;
        _wincount.text = wincount;
        _drawcount.text = drawcount;
        _losecount.text = losecount;
        _avg_timecount.text = avg_time;
        _rating.text = rating;
        _ranking.text = ranking;
        _perwin.text = perwin;

        // The medal name is used both as the icon's sprite name and as the label text.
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
        // The count handlers add to total_gamecount, so without this reset a second load would add
        // the new counts on top of the old ones.
        total_gamecount = 0;
        _rate = 0.0f;

        Rec_Arena_nickname();
    }

    // 임시 테스트용
    private void test_make()
    {
        // Feeds zero for every statistic, in the order the derived values need. Afterwards every
        // count reads "0", the win rate reads "0%" and the average time reads "00:00".
        Rec_Arena_wincount(0);
        Rec_Arena_drawcount(0);
        Rec_Arena_losecount(0);
        Rec_Arena_timecount(0);
        Rec_Arena_ratecount(0);
        Rec_Arena_rankcount(0);
        Rec_Arena_totalkillcount(0);
        Rec_Arena_totaldeathcount(0);
        Rec_Arena_totalunitkillcount(0);
    }


    // 닉네임 받기
    private void Rec_Arena_nickname()
    {
        // HQ.instance is tested with Unity's object truthiness, so a missing or destroyed HQ gives
        // an empty nickname.
        if(HQ.instance)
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
    void Rec_Arena_wincount(uint win)
    {
        // A zero win count leaves win_gamecount and total_gamecount untouched, so they keep the
        // values call_profiledata set.
        if(win > 0)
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
    void Rec_Arena_drawcount(uint draw)
    {
        if(draw > 0)
        {
            drawcount = draw.ToString();
            total_gamecount +=(int)draw;
        }
        else
        {
            drawcount = "0";
        }
    }

    // 패배 횟수
    [RPC]
	void Rec_Arena_losecount(uint lose)
    {
        // Losses are treated as the last of the three counts, since both branches compute the win
        // rate here; wins and draws must already have arrived.
        if(lose > 0)
        {
            losecount = lose.ToString();
            total_gamecount += (int)lose;

            Rec_Arena_perwin();
        }
        else
        {
            losecount = "0";

            Rec_Arena_perwin();
        }
    }

    // 평균 시간
    [RPC]
    void Rec_Arena_timecount(uint time)
    {
        // Divides the total duration by the games played, in whole seconds, and uint division
        // truncates. Example: 1250 over 10 games gives 125.
        if(total_gamecount > 0)
        {
            time = (uint)time / (uint)total_gamecount;
        }
        else
        {
            time = 0;
        }

        if (time > 0)
        {
            // Example: 125 seconds splits into 2 minutes and 5 seconds, and the D2 format pads
            // each part to "02:05".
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
    void Rec_Arena_ratecount(uint rate)
    {
        if(rate > 0)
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
    void Rec_Arena_rankcount(uint rank)
    {
        if(rank > 0)
        {
            ranking = rank.ToString();
        }
        else
        {
            ranking = "0";
        }
    }

    // 승률
    void Rec_Arena_perwin()
    {
        if (total_gamecount > 0)
        {
            // Example: 5 wins out of 10 games gives 50, shown as "50.00%".
            f_perwin = ((float)win_gamecount / (float)total_gamecount) * 100.0f;

            perwin = f_perwin.ToString("F2") + "%";

            _rate = f_perwin;

            Rec_Arena_medalname();
        }
        else
        {
            // With no games the medal is not recomputed, so medalname keeps its previous value.
            perwin = "0%";

            _rate = 0.0f;
        }
    }

    // 계급 명
    void Rec_Arena_medalname()
    {
        // Nested thresholds on the win rate: below 50 is Fighter, 50 to under 60 is Warrior, 60 to
        // under 70 is Hero, 70 to under 80 is Champion, and 80 or more is Celestial.
        if(_rate >= 50.0f)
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
    void Rec_Arena_totalkillcount(uint kill)
    {
        // A zero kill total leaves avg_kill as it was; only a positive total computes the average.
        if(kill > 0)
        {
            total_kill = kill.ToString();
            Rec_Arena_avgkillcount((int)kill);
        }
        else
        {
            total_kill = "0";
        }
    }

    // 경기당 평균 킬 수
    void Rec_Arena_avgkillcount(int killcount)
    {
        if (killcount > 0)
        {
            // Divides by total_gamecount, so this relies on the win, draw and loss handlers having
            // run first. Example: 37 kills over 10 games gives "3.70".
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
    void Rec_Arena_totaldeathcount(uint death)
    {
        if(death > 0)
        {
            total_death = death.ToString();
            Rec_Arena_avgdeathcount((int)death);
        }
        else
        {
            total_death = "0";
        }
    }

    // 경기당 평균 데스 수
    void Rec_Arena_avgdeathcount(int deathcount)
    {
        if(deathcount > 0)
        {
            // Same per-game division as the kill average. Example: 10 deaths over 10 games gives
            // "1.00".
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
    void Rec_Arena_totalunitkillcount(uint unitkill)
    {
        if(unitkill > 0)
        {
            total_unitkill = unitkill.ToString();

            Rec_Arena_avgunitkillcount((int)unitkill);
        }
        else
        {
            total_unitkill = "0";
        }
    }

    // 경기당 평균 유닛 킬 수
    void Rec_Arena_avgunitkillcount(int unitkillcount)
    {
        if(unitkillcount > 0)
        {
            // Example: 200 unit kills over 10 games gives "20.00".
            f_avgunitkillcount = (float)unitkillcount / (float)total_gamecount;

            avg_unitkill = f_avgunitkillcount.ToString("F2");
        }
        else
        {
            // Unlike the kill and death averages, this fallback is "0" rather than an empty
            // string.
            avg_unitkill = "0";
        }
    }
}
