/*
 * Plays the credits. A root transform scrolls from a start marker over a fixed distance, while
 * background sprites fade in, hold and fade out one after another. Update drives the scrolling
 * each frame. An iTween value tween drives the backgrounds, and its OnComplete callback advances a
 * three-state cycle and starts the next tween. When isEnding is set before the page is enabled,
 * both wait for an initial delay, and after scrolling ends and a final delay passes, the ending
 * page is shown. Disabling the page resets everything and sets the game mode to Collection.
 */
using UnityEngine;
using System.Collections;

public class UIPageCredit : UIPage
{
    private enum BackgroundState
    {
        FadeIn,
        Stay,
        FadeOut
    }

    private enum Direction
    {
        Up = 1,
        Down = -1
    }

    [SerializeField]
    private AudioClip _BGM;
    [SerializeField]
    private Transform _begin;
    [SerializeField]
    private Transform _root;
    [SerializeField]
    private Transform _end;
    [SerializeField]
    private float _speed = 1f;
    [SerializeField]
    private float _fadeInTime = 3f;
    [SerializeField]
    private float _stayTime = 6f;
    [SerializeField]
    private float _fadeOutTime = 3f;
    [SerializeField]
    private float _firstDelay = 3f;
    [SerializeField]
    private float _lastDelay = 3f;
    [SerializeField]
    private UISprite[] _sprites;

    [SerializeField]
    private UIPageEnding _endingPage;

    private Direction _direction = Direction.Down;

    private bool _isEnding = false;
    private float _progress = 0f;
    private float _height = 0f;
    private int _index = 0;
    private float _progressFirstDelay = 0f;
    private float _progressLastDelay = 0f;
    private BackgroundState _state = BackgroundState.FadeIn;

    public override void OnInit()
    {
        if (_begin != null && _end != null)
        {
            // If the end marker sits below the root in local y, the root scrolls upward (+1);
            // otherwise it scrolls downward.
            _direction = (_end.localPosition.y < _root.localPosition.y ? Direction.Up : Direction.Down);
            // The scroll distance is the absolute y of the end marker, measured through its
            // parent's local position.
            _height = Mathf.Abs(_end.parent.localPosition.y + _end.localPosition.y);
        }

        Reset();
    }

    void Update()
    {
        if (isActive == true && _root != null)
        {
            if (_isEnding == true)
            {
                if (_progressFirstDelay < _firstDelay)
                {
                    _progressFirstDelay += Time.deltaTime;

                    if (_progressFirstDelay >= _firstDelay)
                    {
                        OnStart();
                    }
                }
                else
                {
                    if (_progress < _height)
                    {
                        // The root moves 64 units per second times _speed. At speed 1 and 60
                        // frames per second each frame moves about 1.07 units, so a height of 640
                        // takes about 10 seconds.
                        float delta = 64f * Time.deltaTime * _speed;
                        Vector3 pos = _root.localPosition;
                        pos.y += delta * (int)_direction;
                        _root.localPosition = pos;

                        // _progress counts the distance travelled regardless of direction, so it
                        // is compared with the positive height.
                        _progress += delta;
                    }
                    else
                    {
                        if (_progressLastDelay < _lastDelay)
                        {
                            _progressLastDelay += Time.deltaTime;
                        }
                        else
                        {
                            // Reached only after the scroll distance is covered and _lastDelay has
                            // elapsed.
                            _endingPage.Show(ActivateOption.ShowOnly);
                        }
                    }
                }
            }
            else
            {
                if (_progress < _height)
                {
                    float delta = 64f * Time.deltaTime * _speed;
                    Vector3 pos = _root.localPosition;
                    pos.y += delta * (int)_direction;
                    _root.localPosition = pos;

                    _progress += delta;
                }
            }
        }
    }

    private void OnEnablePage()
    {
        if(SettingsMan.Instance.bPlayBGM == true)
        {
            SoundManager.Instance().PlayAudioProcess(_BGM, true);
        }
            
        if (_begin != null && _root != null)
        {
            _root.position = _begin.position;
        }

        _progressFirstDelay = 0f;
        _progressLastDelay = 0f;

        // In ending mode the first background waits for the delay in Update instead of starting
        // here.
        if (_isEnding == false)
        {
            OnStart();
        }
    }

    private void OnDisablePage()
    {
        Reset();

        StopAllCoroutines();

        // Clears the ending flag so the next normal opening starts the backgrounds immediately.
        _isEnding = false;
        HQ.instance.gameMode = GameMode.Collection;
    }

    private void Reset()
    {
        if (_begin != null && _root != null)
        {
            _root.position = _begin.position;
        }

        _progress = 0f;
        _index = 0;
        _state = BackgroundState.FadeIn;

        foreach (UISprite sprite in _sprites)
        {
            sprite.alpha = 0f;
        }

        // Stops any running fade tween on this object so its callbacks stop changing the sprites.
        iTween.Stop(gameObject);
    }

    private void OnStart()
    {
        // Once every sprite has gone through its cycle, no new tween starts and the backgrounds
        // stop.
        if (_sprites.Length > _index)
        {
            float time = 0f;

            switch (_state)
            {
                case BackgroundState.FadeIn: time = _fadeInTime; break;
                case BackgroundState.Stay: time = _stayTime; break;
                case BackgroundState.FadeOut: time = _fadeOutTime; break;
            }

            // Tweens from 0 to 1 linearly over the current state's time. OnUpdate maps the value
            // to alpha, and OnComplete advances the state.
            iTween.ValueTo
            (
                gameObject,
                new Hashtable
            {
            { "from", 0f },
            { "to", 1f },
            { "time", time },
            { "easetype", iTween.EaseType.linear },
            { "looptype", iTween.LoopType.none },
            { "onupdate", "OnUpdate" },
            { "oncomplete", "OnComplete" }
            }
            );
        }
    }

    private void OnUpdate(float delta)
    {
        if (_sprites.Length > _index)
        {
            switch (_state)
            {
                case BackgroundState.FadeIn: _sprites[_index].alpha = delta; break;
                // Stay has no case, so the sprite keeps the alpha of 1 that fade-in reached.
                case BackgroundState.FadeOut: _sprites[_index].alpha = 1f - delta; break;
            }
        }
    }

    private void OnComplete()
    {
        switch (_state)
        {
            case BackgroundState.FadeIn:
                _state = BackgroundState.Stay;
                break;
            case BackgroundState.Stay:
                _state = BackgroundState.FadeOut;
                break;
            case BackgroundState.FadeOut:
                _state = BackgroundState.FadeIn;
                // After a full fade-out, the next sprite starts with its own fade-in.
                ++_index;
                break;
        }

        OnStart();
    }

    /// <summary>
    /// Must be set before the page is enabled, because OnEnablePage reads it to decide whether to
    /// start at once.
    /// </summary>
    public bool isEnding
    {
        set { _isEnding = value; }
    }
}
