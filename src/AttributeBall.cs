/// <summary>
/// A saved ball: its slot index and its type.
/// </summary>
public class AttributeBall
{
    public int position;
    public int typeBall;

    public AttributeBall(int _position, int _typeBall)
    {
        position = _position;
        typeBall = _typeBall;
    }
}
