/*
 * Holds the window's display texts as settable properties with English defaults, reached through
 * the static Current instance that BaseConfig creates for each concrete type.
 */
namespace Obsalin
{
    public class BaseConfig<T> where T : new()
    {
        /// <summary>
        /// Each closed generic type has its own static, so BaseConfig&lt;ButtonLabels&gt;.Current
        /// is a separate ButtonLabels built by its parameterless constructor; replacing it swaps
        /// every label at once.
        /// </summary>
        public static T Current { get; set; } = new T();
    }

    public class ButtonLabels : BaseConfig<ButtonLabels>
    {
        public string Stop { get; set; } = "Stop";
        public string Start { get; set; } = "Start";
        public string GetDetail { get; set; } = "Get detail";
        public string GetList { get; set; } = "Get list";
        public string DetailDataNotFound { get; set; } = "Detail data not found";
        public string DuplicateData { get; set; } = "Duplicate data";
        /// <summary>
        /// A format string: string.Format(Completed, "SyreDor") gives "SyreDor has completed the
        /// process.".
        /// </summary>
        public string Completed { get; set; } = "{0} has completed the process.";
        public string Options { get; set; } = "Options";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only data that has a phone";
        public string Interval { get; set; } = "Interval";
        public string NextPage { get; set; } = "Next page";
        /// <summary>
        /// Put after a number by the tool window's countdown, as in "5 seconds".
        /// </summary>
        public string Seconds { get; set; } = "seconds";
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (one regular expression a line)";
        public string ResetDefault { get; set; } = "Reset default";
        public string PhoneInitial { get; set; } = "phone initials";
    }
}
