/*
 * The PvP quick-match page. OnInit binds the building, hero and minion buttons to the HQ camp,
 * then orders the minion buttons by name and gives each its index. Enabling sets the game mode to
 * PvP and rebuilds those buttons; disabling restores Main mode, saves, and resets readiness. While
 * the page is active, FixedUpdate refreshes the buttons and the enemy display. Peers exchange the
 * chosen hero through the SetEnemy RPC and their readiness through the startPvPGame RPC; when the
 * count reaches two, the loading scene is loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageQuickMatch : UIPage
{
    [SerializeField] private UIPageConfirm _confirmPage = null;
    [SerializeField] private UIPageHeroInformations _heroInformationPage = null;
    /// <summary>
    /// Played on enable only when the settings allow background music.
    /// </summary>
    [SerializeField] private AudioClip _BGM;

    private Transform _transform = null;
    private UISprite _enemy = null;
    private UIInventory _enemyInventory = null;
    private Transform _startButton = null;
    private Transform _giveUpButton = null;

    private UIButtonQuickMatchBuilding _buildingUI;
    private UIButtonQuickMatchHero _heroUI;

    private List<UIButtonPlacementMinion> _minionUIs = new List<UIButtonPlacementMinion>();
    private List<UIChallengeMarker> _markerUIs = new List<UIChallengeMarker>();
    /// <summary>
    /// Enemy hero, set by the SetEnemy RPC or by OnGiveUp; EnemyDisplay does nothing while it is
    /// null.
    /// </summary>
    private HeroData _enemyData;
    /// <summary>
    /// Readiness count; each startPvPGame call adds its argument, and OnStart sends 1.
    /// </summary>
    private int _intPeerReady = 0;
    /// <summary>
    /// Keeps the start button hidden after a press until the page is disabled.
    /// </summary>
    private bool _hasPressedStart = false;

    public override void OnInit()
    {
        _intPeerReady = 0;
        _transform = transform;

        _enemy = Utilities.FindComponent<UISprite>(_transform, "Enemy");
        _enemyInventory = Utilities.FindComponent<UIInventory>(_transform, "Inventory");

        _buildingUI = Utilities.FindComponent<UIButtonQuickMatchBuilding>(_transform, "Button - Building");
        // The building and hero buttons are both bound to the HQ camp; the hero Set also runs that
        // button's first Rebuild.
        _buildingUI.Set(Placement.CampType.HQ);
        _heroUI = Utilities.FindComponent<UIButtonQuickMatchHero>(_transform, "Button - Hero");
        _heroUI.Set(this, Placement.CampType.HQ);

        _minionUIs.AddRange(Utilities.Find(_transform, "Minions").GetComponentsInChildren<UIButtonPlacementMinion>());
        foreach (UIButtonPlacementMinion minionUI in _minionUIs)
        {
            minionUI.Set(Placement.CampType.HQ);
        }

        // It is really important!
        _minionUIs.Sort(delegate(UIButtonPlacementMinion lhs, UIButtonPlacementMinion rhs)
        {
            // Ordering by GameObject name is what ties each button to a minion index. Names such
            // as "Minion 1" and "Minion 2" get 0 and 1, but "Minion 10" sorts before "Minion 2",
            // because digits are compared one character at a time.
            return lhs.name.CompareTo(rhs.name);
        });
        // Indices are assigned after sorting, so index i always matches the i-th name in sorted
        // order.
        for (int i = 0; i < _minionUIs.Count; i++)
        {
            _minionUIs[i].Init(i);
        }

        _startButton = Utilities.Find(_transform, "Button - Start");
        _giveUpButton = Utilities.Find(_transform, "Button - Give Up");
    }

    private void CheckState()
    {
        // The start button stays visible until it is pressed; the give-up button is always shown.
        Utilities.SetActive(_startButton, !_hasPressedStart);
        Utilities.SetActive(_giveUpButton, true);

                 
    }

    private void EnemyDisplay()
    {
        if(_enemyData != null)
        {
          
            _enemy.spriteName = Utilities.CheckSpriteName(_enemy, _enemyData.ID.ToString(), "no_illustrations");            
            _enemyInventory.inventory = _enemyData.inventory;
        }
    }

    private void OnEnemyInformation()
    {
        _heroInformationPage.Set(_enemyData);
        _heroInformationPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }


	/// <summary>
	/// Polls on every physics step while the page is active, so an enemy set by an RPC is displayed
	/// even without an explicit refresh.
	/// </summary>
	void FixedUpdate()
    {
        if (isActive)
        {
            CheckState();
            EnemyDisplay();
        }
	
	}


    void OnEnablePage()
    {
        if (SettingsMan.Instance.bPlayBGM)
        {
            SoundManager.Instance().PlayAudioProcess(_BGM, true);
        }
        // PvP is set before the rebuilds, so the hero button's click handling sees PvP mode.
        HQ.instance.gameMode = GameMode.PvP;

        // _transform is null until OnInit has run; in that case the child buttons are not rebuilt.
        if (_transform != null)
        {
            _buildingUI.Rebuild();
            _heroUI.Rebuild();

            foreach (UIButtonPlacementMinion minionUI in _minionUIs)
            {
                minionUI.Rebuild();
            }
        }
    }

    void OnDisablePage()
    {
        // Restoring Main mode and resetting readiness lets a later visit start from zero presses.
        HQ.instance.gameMode = GameMode.Main;
        HQ.instance.Save();
        _intPeerReady = 0;
        _hasPressedStart = false;
    }

    void OnStart()
    {
        // RPCMode.All includes the sender, so each peer counts its own press and the other peer's
        // press.
        networkView.RPC("startPvPGame", RPCMode.All, 1);
        _hasPressedStart = true;
        Utilities.SetActive(_startButton, false);
        if (_intPeerReady == 1)
        {
            Debug.Log("One Person ready");
        }
    }

    [RPC]
    private void startPvPGame(int intPeerReady)
    {
        // Example: the first press on either side raises the count to 1 on both peers, and the
        // second press raises it to 2, so both load "UI Loading".
        _intPeerReady += intPeerReady;
        if (_intPeerReady == 1)
        {
            Debug.Log("One player ready"+networkView.name);
        }
        else if (_intPeerReady == 2)
        {
            Application.LoadLevel("UI Loading");
        }
        
        
    }


    private void OnConfirmGiveUp()
    {
        Localization localization = Localization.instance;
        // The confirm page calls OnGiveUp with the player's answer.
        _confirmPage.Set(localization.Get("Warning"), localization.Get("Challenge_GiveUp_Confirm_Message"), OnGiveUp);
        _confirmPage.Show(UIPageRoot.ActivateOption.ShowPopup);
    }

    private void OnGiveUp(bool isGiveUp)
    {
        if (isGiveUp)
        {
            // Giving up creates new challenge info, then takes the enemy hero from the HQ camp of
            // HQ.instance.enemyPlacement.
            HQ.instance.challengeInfo.Create();

            foreach (UIChallengeMarker marker in _markerUIs)
            {
                marker.Rebuild();
            }

            CheckState();

            _enemyData = HQ.instance.enemyPlacement.GetHero(Placement.CampType.HQ);

            EnemyDisplay();
        }
    }

    void OnConnectedToServer()
    {
        Debug.Log("Page quickmatch onConnectedToServer");
    }

    void OnServerInitialized()
    {
        Debug.Log("Page quickmatch OnServerInitialized");
    }

    void OnPlayerConnected(NetworkPlayer player)
    {
        Debug.Log("Page quickmatch OnPlayerConnected");
    }

    void OnPlayerDisconnected(NetworkPlayer player)
    {
        Debug.Log("Page quickmatch OnPlayerDisconnected");
    }

    void OnDisconnectedFromServer()
    {
        Debug.Log("Page quickmatch OnDisconnectedFromServer");
    }

    public void OnEnemyChanged(string stringHeroID)
    {

        // The ID is sent only while connected as a client or server, and only to the other peers,
        // so the local enemy is not replaced by the local hero.
        if (Network.peerType != NetworkPeerType.Disconnected)
        {
            CheckState();
            networkView.RPC("SetEnemy", RPCMode.Others, stringHeroID);
        }        
    }

    [RPC]
    private void SetEnemy(string stringHeroID)
    {
        Debug.Log("Enemy is " + stringHeroID);
        // The received ID string is looked up in the local player's hero data, so the enemy is
        // shown from this side's copy of that hero.
        _enemyData = HQ.instance.playerData.GetHeroData(stringHeroID);        
        EnemyDisplay();
    }
}
