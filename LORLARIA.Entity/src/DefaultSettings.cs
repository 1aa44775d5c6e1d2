namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// The defaults of a client's component: whether default answers apply, and the theme and
    /// logo.
    /// </summary>
    public class DefaultSettings
    {
        public Nullable<bool> ApplyDefaultAnswers { get; set; }
        public string ThemeName { get; set; }
        public string LogoName { get; set; }
        public string LogoPath { get; set; }
    }
}
