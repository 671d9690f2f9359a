/*
 * Applies a device-and-system policy described by a URL-encoded XML document passed as the first
 * command-line argument. Each direct child of the Parameters root is handled in document order. A
 * PolicyId element sets the policy that the later elements use. Each feature toggle is applied at
 * once through SystemProperty. Device entries are collected and stored in one call after the loop.
 */
using FilteringCLI;
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using static System.Console;

namespace SaveData
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no argument nothing is applied and the exit code stays 0.
            if (args.Length == 0) return;
            XmlDocument xmlDoc = new XmlDocument();
            // The argument is URL-decoded first so the whole XML can travel as one command-line
            // token; malformed XML throws here before anything is applied.
            xmlDoc.LoadXml(HttpUtility.UrlDecode(args[0]));
            List<LIST_DEVICES> devices = null;
            Guid? policyId = null;
            // Only direct children of Parameters are visited, and element names that match no case
            // are ignored.
            foreach (XmlElement element in xmlDoc.SelectNodes("/Parameters/*"))
            {
                switch (element.Name)
                {
                    case "PolicyId":
                        {
                            policyId = new Guid(element.InnerText);
                            break;

                        }
                    case "Devices":
                        {
                            // A later Devices element replaces the earlier list, so only the last
                            // one is saved.
                            devices = new List<LIST_DEVICES>();
                            foreach (XmlElement device in element.SelectNodes("Device"))
                            {
                                // The access attribute is required, since a missing one makes the
                                // Value lookup throw, and its integer is cast to DevicesAccess
                                // without a range check.
                                devices.Add(new LIST_DEVICES
                                {
                                    m_name = device.InnerText,
                                    m_access = (DevicesAccess)int.Parse(device.Attributes["access"].Value)
                                });
                            }
                            break;
                        }
                    // Toggles need PolicyId earlier in the document, because casting a null Guid?
                    // throws InvalidOperationException; disable must parse with bool.Parse, e.g.
                    // "true" or "False".
                    case "TaskMng":
                        SystemProperty.BlockTaskManager((Guid)policyId, bool.Parse(element.Attributes["disable"].Value));
                        break;
                    case "Regedit":
                        SystemProperty.BlockRegedit((Guid)policyId, bool.Parse(element.Attributes["disable"].Value));
                        break;
                    case "RunProgram":
                        SystemProperty.BlockRunProgram((Guid)policyId, bool.Parse(element.Attributes["disable"].Value));
                        break;
                    case "Search":
                        SystemProperty.BlockStartSearch((Guid)policyId, bool.Parse(element.Attributes["disable"].Value));
                        break;
                    case "Network":
                        SystemProperty.BlockNetwork((Guid)policyId, bool.Parse(element.Attributes["disable"].Value));
                        break;
                    case "ControlPanel":
                        SystemProperty.BlockControlPanel((Guid)policyId, bool.Parse(element.Attributes["disable"].Value));
                        break;
                }

            }
            // Devices are saved once after the loop, so PolicyId may appear after Devices. A failed
            // save becomes the exit code, as the other failures end the program with one.
            if (devices != null)
                Environment.ExitCode = SystemProperty.SaveDeviceAccess((Guid)policyId, devices);
        }
    }
}
