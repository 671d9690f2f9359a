/*
 * Loads journal and traffic data through AppData.GetFilter() and keeps the last result of each
 * query, so repeated calls with the same filter do not query again. GetMostVisited and GetRecords
 * share one journal cache keyed by begin and end. Whichever of them sees a new date range reloads
 * _records and clears _userList. Both then add every domain and account they scan to _userList, so
 * GetDomains and GetUsers only have data after one of them has run. GetTraffic has its own cache
 * keyed by dates and user, and ClearCache resets the keys of both caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Fence.Engine.Modules;
using Fence.Engine.Tools;
using System.Security.Cryptography;
using System.Collections;
using System.Web;
using FilteringCLI;
using Fence.Properties;

namespace Fence.Engine.Entities
{
    public class JournalInfo
    {
        /// <summary>
        /// Separates domain from account, both in the journal "User" column and in the key
        /// GetTraffic builds, e.g. "CORP\alice".
        /// </summary>
        protected const char UA_SEPARATOR = '\\';
        /// <summary>
        /// Maps each domain to its distinct account names, compared ignoring case; filled while
        /// records are scanned and emptied whenever the journal date range changes.
        /// </summary>
        protected Dictionary<string, List<string>> _userList = new Dictionary<string, List<string>>();
        /// <summary>
        /// Journal rows for the range [begin, end]; the two dates act as the cache key for this
        /// table.
        /// </summary>
        protected DataTable _records;
        protected DateTime? begin;
        protected DateTime? end;

        /// <summary>
        /// Traffic cache, independent of the journal cache and keyed by trafficBegin, trafficEnd
        /// and trafficUser together.
        /// </summary>
        protected DataTable trafficRecords;
        protected DateTime? trafficBegin;
        protected DateTime? trafficEnd;
        protected string trafficUser;

        public IEnumerable<string> GetDomains()
        {
            // Returns the live key collection, which is empty until GetMostVisited or GetRecords
            // has scanned records.
            return _userList.Keys;
        }

        public IEnumerable<string> GetUsers(string domainName)
        {
            // Uses the indexer directly, so a domain not present in the current records throws
            // KeyNotFoundException.
            return _userList[domainName];
        }

        /// <summary>
        /// Counts matching journal rows per Host and returns one row per distinct host, keeping the
        /// CategoryNames of the first row seen for that host.
        /// </summary>
        public DataTable GetMostVisited(JournalFilter journalFilter)
        {
            var dt = new DataTable();

            dt.Columns.Add("Host", typeof(string));
            dt.Columns.Add("CategoryNames", typeof(string));
            dt.Columns.Add("Count", typeof(int));

            // Nullable comparison, so two nulls count as equal; the journal is reloaded only when
            // the requested range differs from the cached one.
            if (journalFilter.BeginDate != begin || journalFilter.EndDate != end)
            {
                begin = journalFilter.BeginDate;
                end = journalFilter.EndDate;
                _records = AppData.GetFilter().GetJournal(journalFilter.BeginDate, journalFilter.EndDate);
                // Emptying the index here lets it be rebuilt from the newly loaded rows only.
                _userList.Clear();
            }

            foreach (DataRow row in _records.Rows)
            {
                string u = (string)row["User"];
                string domain;
                string user;

                // Splits at the first separator: "CORP\alice" gives "CORP" and "alice", "A\B\C"
                // gives "A" and "B\C"; a name without a separator goes under the resource-defined
                // domain.
                if (u.Contains(UA_SEPARATOR.ToString()))
                {
                    domain = u.Substring(0, u.IndexOf(UA_SEPARATOR));
                    user = u.Substring(u.IndexOf(UA_SEPARATOR) + 1);
                }
                else
                {
                    domain = Resources.S901904;
                    user = u;
                }

                // The index is updated before the filter is applied, so it lists all users in the
                // date range, not only the users that match the filter.
                if (!_userList.ContainsKey(domain))
                {
                    _userList.Add(domain, new List<string>());
                }
                // Duplicates are detected ignoring case, and the first spelling seen is the one
                // kept.
                if (!_userList[domain].Exists(s => s.Equals(user, StringComparison.OrdinalIgnoreCase)))
                {
                    _userList[domain].Add(user);
                }

                // A null Source or User matches every row; otherwise the match is case-insensitive
                // equality.
                if (journalFilter.Source == null || journalFilter.Source.Equals(domain, StringComparison.OrdinalIgnoreCase))
                {
                    if (journalFilter.User == null || journalFilter.User.Equals(user, StringComparison.OrdinalIgnoreCase))
                    {
                        // Finds this host's existing row with a DataTable filter expression;
                        // single quotes are doubled so the host stays one string literal, e.g.
                        // O'Brien becomes 'O''Brien'.
                        var r = dt.Select(string.Format("Host = '{0}'", row["Host"].ToString().Replace("'", "''")));
                        if (r.Length > 0)
                        {
                            r[0]["Count"] = (int)r[0]["Count"] + 1;
                        }
                        else
                        {
                            DataRow nr = dt.NewRow();

                            nr["Host"] = row["Host"];
                            nr["CategoryNames"] = row["CategoryNames"];
                            nr["Count"] = 1;
                            dt.Rows.Add(nr);
                        }
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// Returns copies of the matching journal rows, using the same cache reload and user
        /// indexing as GetMostVisited.
        /// </summary>
        public DataTable GetRecords(JournalFilter journalFilter)
        {
            var dt = new DataTable();

            dt.Columns.Add("Id", typeof(int));
            dt.Columns.Add("Host", typeof(string));
            dt.Columns.Add("RequestTime", typeof(DateTime));
            dt.Columns.Add("Accessed", typeof(bool));
            dt.Columns.Add("Categorized", typeof(bool));
            dt.Columns.Add("CategoryNames", typeof(string));
            dt.Columns.Add("User", typeof(string));

            if (journalFilter.BeginDate != begin || journalFilter.EndDate != end)
            {
                begin = journalFilter.BeginDate;
                end = journalFilter.EndDate;
                _records = AppData.GetFilter().GetJournal(journalFilter.BeginDate, journalFilter.EndDate);
                _userList.Clear();
            }

            foreach (DataRow row in _records.Rows)
            {
                string u = (string)row["User"];
                string domain;
                string user;

                if (u.Contains(UA_SEPARATOR.ToString()))
                {
                    domain = u.Substring(0, u.IndexOf(UA_SEPARATOR));
                    user = u.Substring(u.IndexOf(UA_SEPARATOR) + 1);
                }
                else
                {
                    domain = Resources.S901904;
                    user = u;
                }

                if (!_userList.ContainsKey(domain))
                {
                    _userList.Add(domain, new List<string>());
                }
                if (!_userList[domain].Exists(s => s.Equals(user, StringComparison.OrdinalIgnoreCase)))
                {
                    _userList[domain].Add(user);
                }

                if (journalFilter.Source == null || journalFilter.Source.Equals(domain, StringComparison.OrdinalIgnoreCase))
                {
                    if (journalFilter.User == null || journalFilter.User.Equals(user, StringComparison.OrdinalIgnoreCase))
                    {
                        DataRow newrow = dt.NewRow();
                        // ItemArray copies values by position, so the column order declared above
                        // must match the column order of the table GetJournal returns.
                        newrow.ItemArray = row.ItemArray;
                        dt.Rows.Add(newrow);
                    }
                }
            }
            return dt;
        }

        public DataTable GetTraffic(JournalFilter filter)
        {
            // Builds the cache key: null unless User is set, prefixed with Source and the
            // separator when both are set, e.g. "CORP" and "alice" give "CORP\alice"; Source alone
            // gives null, which selects all traffic.
            string user = null;
            if (!string.IsNullOrEmpty(filter.User))
            {
                user = filter.User;
                if(!string.IsNullOrEmpty(filter.Source))
                {
                    user = filter.Source + UA_SEPARATOR + user;
                }
            }

            // Any change in dates or user reloads; the user-specific query is used only for a
            // non-empty key.
            if (trafficBegin != filter.BeginDate || trafficEnd != filter.EndDate || trafficUser != user)
            {
                trafficBegin = filter.BeginDate;
                trafficEnd = filter.EndDate;
                trafficUser = user;
                if (!string.IsNullOrEmpty(trafficUser))
                {
                    trafficRecords = AppData.GetFilter().GetTrafficByUserAndDate(trafficUser, filter.BeginDate, filter.EndDate);
                }
                else
                {
                    trafficRecords = AppData.GetFilter().GetTrafficByDate(filter.BeginDate, filter.EndDate);
                }
            }

            // Returns a copy so that callers can change the table without altering the cached one.
            return trafficRecords.Copy();
        }

        /// <summary>
        /// Only the keys are reset; the cached tables and _userList stay as they are, and a later
        /// call reloads unless its own dates (and, for traffic, its user) are also null.
        /// </summary>
        public void ClearCache()
        {
            begin = null;
            end = null;
            trafficBegin = null;
            trafficEnd = null;
            trafficUser = null;
        }
    }
}
