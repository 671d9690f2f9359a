/*
 * A named policy that holds process and device lists, identified only by its Guid. Equals and
 * GetHashCode compare Id alone, so two instances with the same Id but different names or lists are
 * equal. Name adds a default-policy suffix when the policy equals AppData.DefaultPolicy, while
 * OriginalName always returns the stored name.
 */
using System;
using System.Collections.Generic;
using FilteringCLI;
using Fence.Engine.Modules;

namespace Fence.Engine.Entities
{
    public class Policy : IEquatable<Policy>
    {
        #region Fields

        private Guid _id;
        private string _name;
        private bool _readonly;

        private List<LIST_PROCESSES> _listProcesses;
        private List<LIST_DEVICES> _devices;
        #endregion

        #region Properties

        public Guid Id
        {
            get { return _id; }
        }

        public bool ReadOnly
        {
            get { return _readonly; }
        }

        public string Name
        {
            get
            {
                // Uses the Id-based Equals, so any instance with the default policy's Id gets the
                // suffix, not only the same object; a null default gives the plain name.
                if (Equals(AppData.DefaultPolicy))
                {
                    return string.Format("{0} (по умолчанию)", _name);
                }
                return _name;
            }
            set
            {
                // Stores the value as given; assigning the displayed Name of the default policy
                // back would store the suffix as part of the name, so round-trips should go
                // through OriginalName.
                _name = value;
            }
        }

        public string OriginalName
        {
            get { return _name; }
        }

        public List<LIST_DEVICES> Devices
        {
            get { return _devices; }
            set { _devices = value; }
        }

        public List<LIST_PROCESSES> Processes
        {
            get { return _listProcesses; }
            set { _listProcesses = value; }
        }
        #endregion

        #region Constructors

        public Policy(Guid id, string name, bool readOnly)
        {
            _id = id;
            _name = name;
            _readonly = readOnly;
            _listProcesses = new List<LIST_PROCESSES>();
            _devices = new List<LIST_DEVICES>();
        }

        public Policy(Guid id, string name, bool readOnly, LIST_PROCESSES[] processes, LIST_DEVICES[] devices)
            : this(id, name, readOnly)
        {
            // The lists already exist from the chained constructor; a null array makes AddRange
            // throw ArgumentNullException.
            _devices.AddRange(devices);
            _listProcesses.AddRange(processes);
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return Name;
        }

        public override int GetHashCode()
        {
            // Hashes only Id, in line with Equals, so policies can serve as dictionary keys even
            // while their names or lists change.
            return Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Null and non-Policy objects are never equal.
            return obj is Policy ? Equals((Policy)obj) : false;
        }

        public bool Equals(Policy other)
        {
            return other != null && Id == other.Id;
        }
        #endregion
    }
}
