// Stand-in for the ElreVia environment, the program that loads the plug-in (not rebuilt): it loads
// the components of the assemblies in its folder, hands its engine and main window to them through
// ComponentManager, and shows the main window, or runs one batch command from its command line:
//   ElreViaHost.exe "OPC UA" "Node Set Export" url=... namespace=... destinationfilepath=... [withui=...]
using _3S.ElreVia.Core.Commands;
using _3S.ElreVia.Core.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ElreViaHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            ComponentManager.LoadPlugIns(AppDomain.CurrentDomain.BaseDirectory);
            HostEngine engine = new HostEngine();
            ComponentManager.Engine = engine;
            List<IStandardCommand2> commands = ComponentManager.CreateComponents<IStandardCommand2>().ToList();

            if (0 == args.Length)
            {
                Application.EnableVisualStyles();
                MainForm mainForm = new MainForm(engine, commands);
                ComponentManager.FrameForm = mainForm;
                Application.Run(mainForm);
                return 0;
            }

            IStandardCommand2 command = commands.FirstOrDefault(c => c.BatchCommand.Length > 0 && args.Take(c.BatchCommand.Length).SequenceEqual(c.BatchCommand));
            if (null == command)
            {
                Console.Error.WriteLine("No command has the batch path " + string.Join(" / ", args));
                return 2;
            }

            try
            {
                command.ExecuteBatch(args.Skip(command.BatchCommand.Length).ToArray());
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.GetBaseException().Message);
                return 1;
            }
        }
    }
}
