/// <summary>
/// The bike selection's state: the chosen index, the direction of the last move and the scale that
/// the bike's picture starts its change from.
/// </summary>
public class Select_Bike_ {
	public static int currentIndex;
	public static bool back,front;
	public static float xScale0,yScale0;
}
