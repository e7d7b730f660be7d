/// <summary>
/// Two plain value holders: Pair holds two ints and Pairf holds two floats.
/// </summary>
public struct Pair
{
	public int first;
	public int second;

	public Pair(int f, int s)
	{
		first = f;
		second = s;	
	}
}
public struct Pairf {
	public float first;
	public float second;

	public Pairf (float f, float s) {
		first = f;
		second = s;	
	}
}
