/// <summary>
/// Generic delegate taking three values plus a fourth by reference, which the target may replace.
/// </summary>
delegate void ItemUpdateHandler<T1, T2, T3, T4>(T1 p0, T2 p1, T3 p2, ref T4 p3);
