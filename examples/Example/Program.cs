/*
 * Builds a weekday colour-temperature template entry, prints its text, ETS bytes and XML, then
 * reads that XML into a new entry and prints it. Next it lists the colour functions offered for
 * gear with temperature and RGBW features, and last prints a scene's name, bytes and XML. All
 * output goes to the console.
 */
namespace Dali.DcaApp.Example
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using Dali.DcaApp.Scenes;
    using Dali.DcaApp.Templates;

    /// <summary>
    /// Uses the template entries and scenes as the app does, without loading a WPF type.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example.
        /// </summary>
        public static void Main()
        {
            // One document serves as the element factory for every XML output below.
            XmlDocument doc = new XmlDocument();
            TplCmd entry = new TplCmd(0, TplFunc.ColourTemp).setValue(0x8c, 0x0a).setFadeTime(ColourFadeIn.CFadeIn20);
            // Monday to Friday set bits 0x01 through 0x10, giving 0x1F; Saturday and Sunday stay
            // clear.
            entry.CmdWeekdays = Weekdays.Monday | Weekdays.Tuesday | Weekdays.Wednesday | Weekdays.Thursday | Weekdays.Friday;
            entry.CmdHour = 7;
            entry.CmdMinute = 30;
            Console.WriteLine("Entry: {0}, fade {1}, weekdays {2}", entry.ValueString, entry.FadeValue, entry.getWeekdaysString());
            Console.WriteLine("ETS bytes: " + BitConverter.ToString(entry.ToPropertyBytes(TplMode.On, false)));
            XmlElement entryXml = entry.ToXml(null, doc);
            Console.WriteLine("XML: " + entryXml.OuterXml);

            // A fresh entry of the same index and function takes the saved element, so its
            // printout can be checked against the first entry's.
            TplCmd loaded = new TplCmd(0, TplFunc.ColourTemp);
            loaded.InitWithXml(null, entryXml);
            Console.WriteLine("Loaded: {0}, fade {1}, {2:d2}:{3:d2}, weekdays {4}", loaded.ValueString, loaded.FadeValue, loaded.CmdHour, loaded.CmdMinute, loaded.CmdWeekdays);

            Console.WriteLine("Colour functions of a TC and RGBW control gear:");
            // TC | RGBW is 2 | 4 = 6, leaving the XY bit clear.
            foreach (KeyValuePair<TplFunc, string> func in TplUtils.ToColorFuncList(DevECG.SubTypeFlags.TC | DevECG.SubTypeFlags.RGBW))
            {
                Console.WriteLine("  {0}: {1}", func.Key, func.Value);
            }

            DeviceWrapper device = new DeviceWrapper(0);
            Scene scene = new Scene(device, 3) { Description = "Evening" };
            Console.WriteLine("Scene: " + scene.DisplayName);
            Console.WriteLine("Scene ETS bytes: " + BitConverter.ToString(scene.ToPropertyBytes()));
            Console.WriteLine("Scene XML: " + scene.ToXml(device, doc).OuterXml);
        }
    }
}
