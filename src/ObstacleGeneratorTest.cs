/// <summary>
/// The same obstacle generator, except that GetNextObstacleId always returns the id passed to the
/// constructor.
/// </summary>
public class ObstacleGeneratorTest : ObstacleGenerator
{
    private int obstaculoSendoTestado;

    public ObstacleGeneratorTest(int obstaculoSendoTestado)
        : base()
    {
        this.obstaculoSendoTestado = obstaculoSendoTestado;
    }

    public override int GetNextObstacleId()
    {
        return obstaculoSendoTestado;
    }
}
