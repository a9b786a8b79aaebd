using System;
using System.Windows.Forms;

static class Program
{
    public static AppSettings Settings;
    public static LocalizationStore Localizer;
    public static LocalizationStore Localizer2;
    public static ApplicationController Controller;
    public static ApplicationController AppRuntime;

    [STAThread]
    static void Main(string[] args)
    {
    }
}
