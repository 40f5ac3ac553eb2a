/*
 * Match flags where HasSymbolAndMatch equals HasSymbol and HasMatch combined bitwise (1 | 2 = 3).
 */
using UnityEngine;

internal enum MatchState
{
	HasSymbol = 1,
	HasMatch = 2,
	HasSymbolAndMatch = 3
}
