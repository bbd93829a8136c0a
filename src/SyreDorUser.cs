namespace Obsalin
{
    public class SyreDorUser
    {
        public SyreDorUserData data { get; set; }
    }
}
