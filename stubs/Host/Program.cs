// Stand-in for the host ERP program: it does the host's part and no more. It lists the custom
// report by name and description and, where the report is meant for this program (flag 1), runs
// it on the host's connection string and logged-in user, given as the two arguments.
using System;
using ZestManLib;

namespace Host
{
    public class Program
    {
        private const int Subiekt = 1;

        class ComDane : IZestawienieComDane
        {
            public object Connection { get; set; }
            public string PersonelIdentyfikator { get; set; }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            IZestawienieWlasne zestawienie = new ExpImpCodeBars.ExpImpCodeBars();
            Console.WriteLine("{0} - {1}", zestawienie.Nazwa, zestawienie.Opis);
            if ((zestawienie.Programy & Subiekt) != 0)
            {
                zestawienie.Wykonaj(new ComDane
                {
                    Connection = new ADODB.Connection { ConnectionString = args[0] },
                    PersonelIdentyfikator = args[1]
                });
            }
        }
    }
}
