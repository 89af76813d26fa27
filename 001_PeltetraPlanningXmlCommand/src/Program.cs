namespace Peltetra.Planning.Xml.Command {
    internal static class Program {

        private static void Main(string[] args) {
            XmlPlannerCommand.Execute(args);
        }

    }

}
