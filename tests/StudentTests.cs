/*
 * A student setter raises PropertyChanging before storing a new value and PropertyChanged after
 * it, and raises neither for an equal value.
 */
using System.Collections.Generic;
using Xunit;

namespace zenmevik
{
    public class StudentTests
    {
        [Fact]
        public void SettersRaiseChangingThenChangedOnlyForANewValue()
        {
            var s = new student();
            var seen = new List<string>();
            s.PropertyChanging += (o, e) => seen.Add("changing:" + e.PropertyName + ":" + s.name + "/" + s.d1);
            s.PropertyChanged += (o, e) => seen.Add("changed:" + e.PropertyName + ":" + s.name + "/" + s.d1);

            s.name = "Ali";
            // The changing event has an empty property name and still sees the old values, as
            // "changing::/" shows.
            Assert.Equal(new[] { "changing::/", "changed:name:Ali/" }, seen);

            seen.Clear();
            s.name = "Ali";
            s.d1 = null;
            Assert.Empty(seen);

            s.d1 = 5;
            Assert.Equal(new[] { "changing::Ali/", "changed:d1:Ali/5" }, seen);
        }
    }
}
