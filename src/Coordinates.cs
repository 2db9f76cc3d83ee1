/// <summary>
/// A tile position on the iso map, x along the columns and y along the rows.
/// </summary>
public class Coordinates
{
	public int x;
	public int y;

	public Coordinates(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
}
