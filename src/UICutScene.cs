/*
 * Plays an ordered list of configured events (moves, rotations, scaling, waits, fades, sprite,
 * texture, text and colour changes, sound) as a scripted UI sequence. Init fills a table that maps
 * each EventType to a handler. Play sets the cursor to -1 and calls OnComplete, which advances
 * through the events and runs each handler until one returns false, meaning it started a tween or
 * coroutine that will call OnComplete again when it ends. With autoPlay off, a Separator holds the
 * run until Next is called; with it on, Skip finishes the current event at once and applies the
 * following events instantly up to the next Separator. Once the last event is done, Stop ends
 * playback and sends the configured message to eventReceiver.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UICutScene : MonoBehaviour 
{
    /// <summary>
    /// The kind of a SceneEvent; Init registers one handler per value, and OnComplete looks up the
    /// handler by this key.
    /// </summary>
    public enum EventType
    {
        MoveTo,
        RotateTo,
        WaitForSeconds,
        Fade,
        SetSprite,
        SetColor,
        SetText,
        ScaleTo,
        PlaySound,
        StopSound,
        /// <summary>
        /// Does nothing when run; it marks where a manual run pauses and where a skip ends.
        /// </summary>
        Separator,
        SetTexture
    }

    /// <summary>
    /// One step of the cutscene, kept as a single flat record with the fields any event type might
    /// use; each handler reads only the fields it needs.
    /// </summary>
    [System.Serializable]
    public class SceneEvent
    {
        /// <summary>
        /// Set by OnComplete when this event becomes current, and cleared when the cursor moves
        /// past it.
        /// </summary>
        public bool nowPlay;

        //common
        public bool fold = true;
        public bool preview = true;
        public EventType type = EventType.WaitForSeconds;
        /// <summary>
        /// Duration in seconds. At zero or less, move, rotate, scale, fade and wait events apply at
        /// once, and OnComplete carries on within the same call.
        /// </summary>
        public float timeSec;

        //move
        public GameObject target;
        /// <summary>
        /// Move and rotate copy this transform's world position or rotation; when it is null those
        /// events change nothing and finish at once.
        /// </summary>
        public Transform destination;
        /// <summary>
        /// Used by the move, rotate and scale tweens; fades always tween linearly.
        /// </summary>
        public iTween.EaseType easeType = iTween.EaseType.linear;

        //fade
        public UIWidget targetWidget;
		/// <summary>
		/// After SetSprite or SetTexture, resizes the widget to match its image.
		/// </summary>
		public bool makePixelPerfect = true;
        public UIAtlas atlas;
        /// <summary>
        /// Sprite name for SetSprite, and also the localization key that SetText looks up.
        /// </summary>
        public string spriteName = string.Empty;
        /// <summary>
        /// Alpha range that Fade tweens across; an instant fade applies only fadeTo.
        /// </summary>
        public float fadeFrom;
        public float fadeTo = 1.0f;
        /// <summary>
        /// Applied by SetSprite, SetColor, SetText and SetTexture.
        /// </summary>
        public Color color = Color.white;
        public Vector3 scale = Vector3.one;

        public AudioClip audioClip;
        /// <summary>
        /// Passed through to the sound manager's play and stop calls.
        /// </summary>
        public bool immediate;

        public Texture texture;

        /// <summary>
        /// Restores the field defaults; type and nowPlay keep their current values.
        /// </summary>
        public void Reset()
        {
            this.fold = true;
            this.preview = true;

            this.timeSec = 0.0f;

            this.target = null;
            this.destination = null;
            this.easeType = iTween.EaseType.linear;

            this.targetWidget = null;
            this.makePixelPerfect = true;
            this.atlas = null;
            this.spriteName = string.Empty;
            this.fadeFrom = 0.0f;
            this.fadeTo = 1.0f;
            this.color = Color.white;
            this.scale = Vector3.one;

            this.audioClip = null;
            this.immediate = false;

            this.texture = null;
        }
    }

    private Transform _transform;
    public GameObject eventReceiver;
    public string message = string.Empty;
    public List<SceneEvent> events = new List<SceneEvent>();
    public bool autoPlay = true;

    private bool _isPlay;
    /// <summary>
    /// Cursor into events: -1 before the first step, otherwise the event now running or waiting.
    /// </summary>
    private int _index;
    private bool _skip; //play -> skip -> complete
    /// <summary>
    /// Widgets gathered by the latest Fade; OnUpdateFade reads them on every tween step.
    /// </summary>
    private List<UIWidget> _widgets;

    /// <summary>
    /// A handler returns true when its event finished at once, and false when it started a tween or
    /// coroutine that will call OnComplete itself.
    /// </summary>
    public delegate bool EventDelegate(SceneEvent sceneEvent);
    private Dictionary<EventType, EventDelegate> _delegates = new Dictionary<EventType, EventDelegate>();

    public void Init()
    {
        // _transform doubles as the run-once flag, because Dictionary.Add throws on a duplicate
        // key. Init must run before Play, Skip or Next, since their lookups on an empty table
        // throw KeyNotFoundException.
        if (_transform == null)
        {
            _transform = transform;

            _delegates.Add(EventType.SetSprite, OnSetSprite);
            _delegates.Add(EventType.WaitForSeconds, OnWaitForSeconds);
            _delegates.Add(EventType.Fade, OnFade);
            _delegates.Add(EventType.MoveTo, OnMoveTo);
            _delegates.Add(EventType.RotateTo, OnRotateTo);
            _delegates.Add(EventType.SetColor, OnSetColor);
            _delegates.Add(EventType.SetText, OnSetText);
            _delegates.Add(EventType.ScaleTo, OnScaleTo);
            _delegates.Add(EventType.PlaySound, OnPlaySound);
            _delegates.Add(EventType.StopSound, OnStopSound);
            _delegates.Add(EventType.Separator, OnSeperator);
            _delegates.Add(EventType.SetTexture, OnSetTexture);
        }
    }

    /// <summary>
    /// Ignored while already playing. Starting the cursor at -1 lets the loop in OnComplete begin
    /// at event 0.
    /// </summary>
    public void Play()
    {
        if(!_isPlay)
        {
            _isPlay = true;
            _index = -1;
            OnComplete();
        }
    }

    /// <summary>
    /// Only for autoPlay runs. It cancels whatever the current event started, reruns that handler
    /// with zero duration so its end state applies at once, then sets _skip so OnComplete applies
    /// the following events the same way.
    /// </summary>
    public void Skip()
    {
        if (autoPlay && _isPlay && events.Count > 0 && _index < events.Count)
        {
            this.StopAllCoroutines();

            // Fades tween this object while moves, rotations and scaling tween the target, so both
            // are stopped.
            iTween.Stop(this.gameObject);
            if(events[_index].target != null)
            {
                iTween.Stop(events[_index].target);
            }
            
            // The duration is put back afterwards so the event list keeps its timings for a later
            // Play; for example, a 2-second MoveTo is rerun as an instant move and its timeSec
            // returns to 2.
            float st = events[_index].timeSec;
            events[_index].timeSec = 0.0f;
            _delegates[events[_index].type](events[_index]);
            events[_index].timeSec = st;

            _skip = true;
            OnComplete();
        }
    }

    /// <summary>
    /// Also the way OnComplete finishes after the last event. The receiver gets the message on
    /// every call, whether or not the scene was playing.
    /// </summary>
    public void Stop()
    {
        _isPlay = false;

        // A running tween is stopped too, so its OnComplete cannot restart the stopped scene.
        iTween.Stop(this.gameObject);
        if (_index >= 0 && events[_index].target != null)
        {
            iTween.Stop(events[_index].target);
        }
        _index = -1;

        // Cancels a pending WaitForSeconds coroutine so it cannot call OnComplete after the stop.
        this.StopAllCoroutines();

        if (eventReceiver != null && !string.IsNullOrEmpty(message))
        {
            eventReceiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// The manual counterpart of Skip. It resumes only when autoPlay is off and the run is parked
    /// on a Separator; OnComplete then steps past the separator.
    /// </summary>
    public void Next()
    {
        if (!autoPlay && _isPlay && events.Count > 0 && _index < events.Count)
        {
            if (events[_index].type == EventType.Separator)
            {
                OnComplete();
            }
        }
    }

    /// <summary>
    /// With a positive duration it starts an iTween move of the target (or this object) toward
    /// destination and returns false; iTween's oncomplete message then resumes the sequence.
    /// </summary>
    bool OnMoveTo(SceneEvent sceneEvent)
    {
        if (sceneEvent.destination != null)
        {
            if (sceneEvent.timeSec > 0.0f)
            {
                Hashtable args = new Hashtable();
                args.Add("position", sceneEvent.destination);
                args.Add("time", sceneEvent.timeSec);
                args.Add("easetype", sceneEvent.easeType);
                args.Add("loop", iTween.LoopType.none);
                // Without this, iTween would send the oncomplete message to the tweened object
                // rather than to this component.
                args.Add("oncompletetarget", this.gameObject);
                args.Add("oncomplete", "OnComplete");
                iTween.MoveTo(sceneEvent.target != null ? sceneEvent.target : this.gameObject, args);

                return false;
            }
            else
            {
                // Like the tween path, the instant path falls back to this object when target is
                // null.
                (sceneEvent.target != null ? sceneEvent.target : this.gameObject).transform.position = sceneEvent.destination.position;
            }
        }

        return true;
    }

    /// <summary>
    /// Works the same way as OnMoveTo, using destination's rotation.
    /// </summary>
    bool OnRotateTo(SceneEvent sceneEvent)
    {
        if (sceneEvent.destination != null)
        {
            if (sceneEvent.timeSec > 0.0f)
            {
                Hashtable args = new Hashtable();
                args.Add("rotation", sceneEvent.destination);
                args.Add("time", sceneEvent.timeSec);
                args.Add("easetype", sceneEvent.easeType);
                args.Add("loop", iTween.LoopType.none);
                args.Add("oncompletetarget", this.gameObject);
                args.Add("oncomplete", "OnComplete");
                iTween.RotateTo(sceneEvent.target != null ? sceneEvent.target : this.gameObject, args);

                return false;
            }
            else
            {
                (sceneEvent.target != null ? sceneEvent.target : this.gameObject).transform.rotation = sceneEvent.destination.rotation;
            }
        }

        return true;
    }

    /// <summary>
    /// A positive wait hands completion to the coroutine below; zero or less passes straight
    /// through.
    /// </summary>
    bool OnWaitForSeconds(SceneEvent sceneEvent)
    {
        if(sceneEvent.timeSec > 0.0f)
        {
            StartCoroutine(WaitForSeconds(sceneEvent.timeSec));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Started by this component, so StopAllCoroutines in Skip and Stop cancels it before it can
    /// call OnComplete.
    /// </summary>
    IEnumerator WaitForSeconds(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        OnComplete();
    }

    /// <summary>
    /// iTween's onupdate callback for the fade: receives the current value between fadeFrom and
    /// fadeTo on each step and writes it as the alpha of every collected widget.
    /// </summary>
    void OnUpdateFade(float value)
    {
        foreach(UIWidget wdt in _widgets)
        {
            wdt.alpha = value;
        }
    }

    bool OnFade(SceneEvent sceneEvent)
    {
        _widgets = null;

        // With no target, the fade covers the widgets under this object.
        Transform root = sceneEvent.target != null ? sceneEvent.target.transform : this.transform;
        if (root != null)
        {
            // Collects the active UIWidget components on the root and all its descendants.
            _widgets = new List<UIWidget>((root.transform.GetComponentsInChildren<UIWidget>()));
        }

        // When no widgets are found, the event finishes at once without a tween.
        if (_widgets != null && _widgets.Count > 0)
        {
            if(sceneEvent.timeSec > 0.0f)
            {
                Hashtable args = new Hashtable();
                args.Add("from", sceneEvent.fadeFrom);
                args.Add("to", sceneEvent.fadeTo);
                args.Add("time", sceneEvent.timeSec);
                args.Add("easetype", iTween.EaseType.linear);
                args.Add("loop", iTween.LoopType.none);
                args.Add("onupdate", "OnUpdateFade");
                args.Add("oncompletetarget", this.gameObject);
                args.Add("oncomplete", "OnComplete");
                // The value tween runs on this object, so the iTween.Stop calls on this.gameObject
                // in Skip and Stop cancel it. For example, fadeFrom 0, fadeTo 1 and timeSec 0.5
                // raise every widget's alpha from 0 to 1 over half a second.
                iTween.ValueTo(this.gameObject, args);

                return false;
            }
            else
            {
                foreach(UIWidget wdt in _widgets)
                {
                    wdt.alpha = sceneEvent.fadeTo;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Acts only when targetWidget is a UISprite; any other widget is left as it is, and the event
    /// still completes.
    /// </summary>
    bool OnSetSprite(SceneEvent sceneEvent)
    {
        if (sceneEvent.targetWidget != null)
        {
            UISprite spt = sceneEvent.targetWidget as UISprite;
            if (spt != null)
            {
                spt.atlas = sceneEvent.atlas;
                spt.spriteName = sceneEvent.spriteName;
                spt.color = sceneEvent.color;
                if(sceneEvent.makePixelPerfect)
				    sceneEvent.targetWidget.MakePixelPerfect();
            }
        }

        return true;
    }

    bool OnSetColor(SceneEvent sceneEvent)
    {
        if (sceneEvent.targetWidget != null)
        {
            sceneEvent.targetWidget.color = sceneEvent.color;
        }

        return true;
    }

    /// <summary>
    /// The label shows the Localization.instance.Get result for spriteName, not the raw string.
    /// </summary>
    bool OnSetText(SceneEvent sceneEvent)
    {
        if (sceneEvent.targetWidget != null)
        {
            UILabel lbl = sceneEvent.targetWidget as UILabel;
            if (lbl != null)
            {
                lbl.text = Localization.instance.Get(sceneEvent.spriteName);
                lbl.color = sceneEvent.color;
            }
        }

        return true;
    }

    /// <summary>
    /// Scale is a plain value with no null case, so this always either tweens or sets the
    /// localScale of the target or this object.
    /// </summary>
    bool OnScaleTo(SceneEvent sceneEvent)
    {
        if (sceneEvent.timeSec > 0.0f)
        {
            Hashtable args = new Hashtable();
            args.Add("scale", sceneEvent.scale);
            args.Add("time", sceneEvent.timeSec);
            args.Add("easetype", sceneEvent.easeType);
            args.Add("loop", iTween.LoopType.none);
            args.Add("oncompletetarget", this.gameObject);
            args.Add("oncomplete", "OnComplete");
            iTween.ScaleTo(sceneEvent.target != null ? sceneEvent.target : this.gameObject, args);

            return false;
        }
        else
        {
            (sceneEvent.target != null ? sceneEvent.target : this.gameObject).transform.localScale = sceneEvent.scale;
        }

        return true;
    }

    /// <summary>
    /// Plays only when a clip is set and HQ.instance.bSDKSound is true; otherwise the event
    /// completes silently.
    /// </summary>
    bool OnPlaySound(SceneEvent sceneEvent)
    {
        if (sceneEvent.audioClip != null && HQ.instance.bSDKSound)
        {
            SoundManager.Instance().PlayAudioProcess(sceneEvent.audioClip, sceneEvent.immediate);
        }

        return true;
    }

    bool OnStopSound(SceneEvent sceneEvent)
    {
        SoundManager.Instance().StopAudio(sceneEvent.immediate);

        return true;
    }

    /// <summary>
    /// Does nothing itself; OnComplete and Next decide where a run pauses.
    /// </summary>
    bool OnSeperator(SceneEvent sceneEvent)
    {
        return true;
    }

    /// <summary>
    /// The counterpart of SetSprite for UITexture widgets.
    /// </summary>
    bool OnSetTexture(SceneEvent sceneEvent)
    {
        if (sceneEvent.targetWidget != null)
        {
            UITexture tex = sceneEvent.targetWidget as UITexture;
            if (tex != null)
            {
                tex.mainTexture = sceneEvent.texture;
                tex.color = sceneEvent.color;
                if(sceneEvent.makePixelPerfect)
                    sceneEvent.targetWidget.MakePixelPerfect();
            }
        }

        return true;
    }

    /// <summary>
    /// Drives the sequence and is called by Play, Next, Skip, the wait coroutine and every iTween
    /// oncomplete. Each pass clears nowPlay on the finished event, advances the cursor and runs the
    /// next handler. For example, with autoPlay on and the events Wait(1), SetColor, Separator,
    /// Fade(0): Wait returns false; one second later the coroutine calls back, SetColor, the
    /// separator and the instant fade all finish in one pass, and Stop runs.
    /// </summary>
    void OnComplete()
    {
        if (events.Count > 0)
        {
            while (_index < events.Count - 1)
            {
                if (_index >= 0)
                    events[_index].nowPlay = false;

                _index++;
                events[_index].nowPlay = true;

                // In skip mode, each event runs with zero duration and its return value is
                // ignored. Reaching a Separator ends skip mode, and the loop resumes normal
                // playback from the next event.
                if (_skip)
                {
                    if (events[_index].type == EventType.Separator)
                    {
                        _skip = false;
                    }
                    else
                    {
                        float st = events[_index].timeSec;
                        events[_index].timeSec = 0.0f;
                        _delegates[events[_index].type](events[_index]);
                        events[_index].timeSec = st;
                    }
                }
                else
                {
                    // A manual run parks here with the cursor on the Separator, which Next later
                    // checks.
                    if (!autoPlay && events[_index].type == EventType.Separator)
                        return;

                    if (!_delegates[events[_index].type](events[_index]))
                        return; //if and update return false dont continue
                }
            }

            Stop();
        }
    }

    /// <summary>
    /// True from Play until Stop.
    /// </summary>
    public bool isPlay
    {
        get { return _isPlay; }
    }
}
