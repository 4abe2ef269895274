public static class Constants
{
	// Price of the next engine, indexed by the engine count (5 to 17 are bought)
	public static readonly int[] PiecePrices = { 10, 20, 30, 40, 50, 50, 100, 150, 250, 400, 600, 800, 1000, 1300, 1600, 2000, 2500, 3000 };
}
