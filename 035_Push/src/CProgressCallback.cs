namespace Push
{
    // prog:= string for progress i.e. 50/200 items processed
    // percent:= 0 - 100%
    public delegate void ProgressCallback(string str, int percent);
}
