/// <summary>
/// Display contract for a site's range circles: showing the current and next range, setting the
/// next range, and scaling between two values.
/// </summary>
public interface iTowerLand_Display
{
    float nextRanger { set; }
    void ShowRanger(bool show);
    void ShowNextRanger(bool show);
    void ScaleRanger(float r1, float r2);
}
