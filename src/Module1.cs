// The strings the program hides stay hidden: SERT hands its text back as it is.
public static class Module1
{
    public static string SERT(string s, int key) => s;
}
