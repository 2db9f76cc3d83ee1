/// <summary>
/// Weather for five spots: the center and the four corners. Each value is an int holding a weather
/// enum. All start at 0 until they are set.
/// </summary>
public class mWeatherState 
{
	protected int center;
	protected int topLeft;
	protected int topRight;
	protected int bottomLeft;
	protected int bottomRight;
	
	
	public mWeatherState()
	{
		
	}
	
	/// <summary>
	/// Gets the weather state type for center.
	/// </summary>
	/// <value>Integer value of the weather enum.</value>
	public int Center
	{
		get
		{
			return center;
		}
		
		set
		{
			center = value;
		}
	}
	
	/// <summary>
	/// Gets the weather state type for TopLeft.
	/// </summary>
	/// <value>Integer value of the the weather enum.</value>
	public int TopLeft
	{
		get
		{
			return topLeft;
		}
		
		set
		{
			topLeft = value;
		}
	}
	
	/// <summary>
	/// Gets the weather state type for TopRight.
	/// </summary>
	/// <value>Integer value of the weather enum.</value>
	public int TopRight
	{
		get
		{
			return topRight;
		}
		
		set
		{
			topRight = value;
		}
	}
	
	/// <summary>
	/// Gets the weather state type for bottomLeft.
	/// </summary>
	/// <value>Integer value of the the weather enum.</value>
	public int BottomLeft
	{
		get
		{
			return bottomLeft;
		}
		
		set
		{
			bottomLeft = value;
		}
	}
	
	/// <summary>
	/// Gets the weather state type for bottomRight.
	/// </summary>
	/// <value>Integer value of the weather enum.</value>
	public int BottomRight
	{
		get
		{
			return bottomRight;
		}
		
		set
		{
			bottomRight = value;
		}
	}
}
