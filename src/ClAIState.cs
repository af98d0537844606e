/// <summary>
/// Base low-level state run by the controller: OnEnterState and OnExitState bracket each swap,
/// Update runs every tick, and Render draws the state's description above the unit.
/// </summary>
public class ClAIState
{
    public ClUnit owner;

    public ClAIState(ClUnit owner)
    {
        this.owner = owner;
    }

    public virtual void OnEnterState()
    {
    }

    public virtual void OnExitState()
    {
    }

    public virtual void Update(float deltaTime)
    {
    }

    // Incapsulated state debug string.
    public virtual void Render(int line)
    {
        UnityEngine.Camera camera = ClCamera.Instance().camera;
        UnityEngine.Vector3 vViewSpace = camera.WorldToScreenPoint(owner.myTransform.position + new UnityEngine.Vector3(0, 3.3f, 0));

        float fWidth    = 100;
        float fHeight   = 20;

        // The 100 px label is centered on the unit's screen x; the vertical placement matches
        // ClAIBehavior.Render, but the color is left unchanged.
        float fX = vViewSpace.x - (fWidth * 0.5f);
        float fY = UnityEngine.Screen.height - vViewSpace.y - fHeight - (line * fHeight) - 30;

        UnityEngine.Rect rect = new UnityEngine.Rect(fX, fY, fWidth, fHeight);
        UnityEngine.GUI.Label(rect, GetDescription());
    }

    public virtual string GetDescription()
    {
        return "None";
    }
}
