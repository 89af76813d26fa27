/*
 * Entry point: makes code-page encodings available, then hands the command-line arguments to
 * XmlPlannerCommand.Execute.
 */
namespace Peltetra.Planning.Xml.Command {
    internal static class Program {

        private static void Main(string[] args) {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            XmlPlannerCommand.Execute(args);
        }

    }

}
