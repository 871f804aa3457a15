/// <summary>
/// Counts down from a set duration as Update is fed frame times, and reports running while time is
/// left. Start rearms to the full duration, even mid-run, and fires onStart again. Expiry and Stop
/// fire onStop, while Reset silently zeroes the time left.
/// </summary>
public class Timer {

    public delegate void OnStart();
    public delegate void OnStop();

    private float duration;
    private float timeLeft;
    private OnStart onStart;
    private OnStop onStop;

    public Timer(float duration, OnStart onStart, OnStop onStop) {
        this.duration = duration;
        this.onStart = onStart;
        this.onStop = onStop;
        Reset();
    }

    public Timer(float duration) : this(duration, null, null) { }

    public void Reset() {
        timeLeft = 0;
    }

    public void Start() {
        timeLeft = duration;
        if(onStart != null) {
            onStart();
        }
    }

    public void Stop() {
        Reset();
        if(onStop != null) {
            onStop();
        }
    }

    /// <summary>
    /// With duration 0.3, updates of 0.2 and 0.2 leave 0.1 and then -0.1, which triggers Stop and
    /// resets the time left to 0.
    /// </summary>
    public void Update(float deltaTime) {       
        if(IsRunning()) {
            DecreaseTimeLeft(deltaTime);
            if(!HasTimeLeft()) {
                Stop();
            }
        }
    }

    public bool IsRunning() {
        return HasTimeLeft();
    }

    private bool HasTimeLeft() {
        return timeLeft > 0;
    }

    private void DecreaseTimeLeft(float deltaTime) {
        timeLeft -= deltaTime;
    }

    public void SetDuration(float duration) {
        this.duration = duration;
    }

    public void SetOnStop(OnStop onStop) {
        this.onStop = onStop;
    }
    /// <summary>
    /// Returns 1 just after Start, falls toward 0, and is 0 once stopped.
    /// </summary>
    public float GetTimeLeftInPercentage() {
        return timeLeft / duration;
    }
}
