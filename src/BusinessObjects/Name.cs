/*
 * Holds a person's three name parts and renders them as one string.
 */
using System.Collections.Generic;

namespace BusinessObjects
{
    public class Name : IName
    {
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }

        public override string ToString()
        {
            // Null or empty parts are skipped, so First "Ann", Middle null, Last "Lee" gives "Ann
            // Lee" with no double space.
            List<string> NameParts = new List<string>();
            if (!string.IsNullOrEmpty(FirstName)) NameParts.Add(FirstName);
            if (!string.IsNullOrEmpty(MiddleName)) NameParts.Add(MiddleName);
            if (!string.IsNullOrEmpty(LastName)) NameParts.Add(LastName);
            return string.Join(" ", NameParts.ToArray());
        }
    }
}
