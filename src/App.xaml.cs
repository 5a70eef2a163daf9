/*
 * Points the app domain's DataDirectory setting at a per-user Calman folder under local
 * application data at startup.
 */
using System;
using System.Windows;

namespace Calman
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Calman");
        }
    }
}
