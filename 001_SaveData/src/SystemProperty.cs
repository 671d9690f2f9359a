/*
 * Routes every policy change through one shared SystemPropertyClass instance. Toggle methods pass
 * the policy id and flag straight through, so their exceptions reach the caller. Device saving
 * instead copies the list into a typed array and reports success or failure as an exit-style code.
 */
using FilteringCLI;
using System;
using System.Collections.Generic;

namespace SaveData
{
    class SystemProperty
    {
        /// <summary>
        /// Created by the static initializer and shared by every static method.
        /// </summary>
        static SystemPropertyClass _systemPropertymng = new SystemPropertyClass();
        public bool IsInit { get { return _systemPropertymng != null; } }

        /// <summary>
        /// Returns 0 on success and 1 if copying or storing throws, discarding the exception; a
        /// null list throws at Count, before the try.
        /// </summary>
        public static int SaveDeviceAccess(Guid policyId, List<LIST_DEVICES> devices)
        {
            int count = devices.Count;
            try
            {

                // PutDevices takes a count plus a typed array; three devices give a length-3 array
                // with count 3, and an empty list gives count 0.
                Array l_devices = Array.CreateInstance(typeof(LIST_DEVICES), count);
                l_devices.Initialize();
                for (int i = 0; i < count; ++i)
                {
                    l_devices.SetValue(devices[i], i);
                }
                _systemPropertymng.PutDevices(count, l_devices, policyId);
            }
            catch (Exception)
            {
                return 1;
            }
            return 0;
        }

        public static void BlockTaskManager(Guid policyid, bool block)
        {
            _systemPropertymng.BlockTaskManager(policyid, block);
        }
        public static void BlockRegedit(Guid policyid, bool block)
        {
            _systemPropertymng.BlockRegistryEditor(policyid, block);
        }
        public static void BlockRunProgram(Guid policyid, bool block)
        {
            _systemPropertymng.BlockRunProgram(policyid, block);
        }
        public static void BlockStartSearch(Guid policyid, bool block)
        {
            _systemPropertymng.BlockStartSearch(policyid, block);
        }
        public static void BlockNetwork(Guid policyid, bool block)
        {
            _systemPropertymng.BlockNetwork(policyid, block);
        }
        public static void BlockControlPanel(Guid policyid, bool block)
        {
            _systemPropertymng.BlockControlPanel(policyid, block);
        }
    }
}
