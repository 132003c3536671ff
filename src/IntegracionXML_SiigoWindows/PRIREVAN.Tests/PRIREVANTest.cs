/*
 * Runs the service on one well-formed and one malformed XML file, then checks the tab-separated
 * output, the emptied input folder and the .err copy.
 */
using System.IO;
using System.Threading;
using Xunit;

public class PRIREVANTest : PRIREVAN.PRIREVAN
{
    [Fact]
    public void IntegraLosXmlEnSiigo()
    {
        Directory.CreateDirectory("Entrada");
        if (Directory.Exists("Siigo"))
            Directory.Delete("Siigo", true);
        File.WriteAllText("Entrada/factura.xml", "<f><l><c>0110</c><v>10.5</v></l><l><c>Cra. 7</c></l></f>");
        File.WriteAllText("Entrada/malo.xml", "no es xml");
        OnStart(null);
        Thread.Sleep(2000);
        Directory.CreateDirectory("Siigo");
        // Polls for at most ten seconds, stopping once no .xml remains.
        for (int i = 0; i < 100 && Directory.GetFiles("Entrada", "*.xml").Length > 0; i++)
            Thread.Sleep(100);
        OnStop();
        // 10.5 parses as a number, so it gets a comma; Cra. 7 keeps its dot.
        Assert.Equal(new[] { "0110\t10,5", "Cra. 7" }, File.ReadAllLines("Siigo/factura.txt"));
        Assert.Empty(Directory.GetFiles("Entrada", "*.xml"));
        Assert.True(File.Exists("Entrada/malo.err"));
    }
}
