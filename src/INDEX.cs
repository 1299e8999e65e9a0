/// <summary>
/// A plain pair of integers, i and j, both zero by default.
/// </summary>
public struct INDEX {
	public int i;
	public int j;
}
