/// <summary>
/// What a pressure plate, a switch or a tutorial trigger turns on and off.
/// </summary>
public interface IActivateable
{
    void Activate();

    void Deactivate();
}
