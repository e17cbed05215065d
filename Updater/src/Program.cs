/*
 * Configures log4net from the application configuration, then runs the Updater form on an STA
 * thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace Updater
{
    static class Program
    {
        /// <summary>
        /// 更新程式進入點，由 UpdateFolder.DoUpdate 自暫存資料夾啟動，無參數。
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.Run(new Updater());
        }
    }
}
