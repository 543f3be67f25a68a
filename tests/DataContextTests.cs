/*
 * The constructor turns a temporary path into a fresh schema, and Save inserts through one
 * context. Each test then reads or changes rows through new DataContext instances, so the asserts
 * see what reached the file rather than entities cached by an earlier context.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;
using Xunit;

namespace zenmevik
{
    /// <summary>
    /// Each test runs on a new database file made with student.sql through the SQL Server stand-in.
    /// </summary>
    public class DataContextTests : IDisposable
    {
        private readonly string file = Path.GetTempFileName();

        public DataContextTests()
        {
            // GetTempFileName creates an empty file; deleting it keeps just the unique path.
            File.Delete(file);
            Open().ExecuteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "student.sql")));
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        private DataContext Open()
        {
            return new DataContext(new SqlServerStandIn(file));
        }

        private void Save(params student[] students)
        {
            var db = Open();
            db.GetTable<student>().InsertAllOnSubmit(students);
            db.SubmitChanges();
        }

        [Fact]
        public void SavingInsertsStudentsAndCopiesBackTheirIds()
        {
            var ali = new student { name = "Ali", lname = "Karimi", father = "Reza", d1 = 18, d2 = null, average = 17 };
            var sara = new student { name = "Sara", d1 = 20 };
            Save(ali, sara);
            // SubmitChanges copies the generated ids back into the objects; a fresh table numbers
            // them 1 and 2 in the order given.
            Assert.Equal(new[] { 1m, 2m }, new[] { ali.id, sara.id });

            var rows = Open().GetTable<student>().OrderBy(s => s.id).ToList();
            // TrimEnd keeps the checks valid whether or not text columns come back padded to their
            // width.
            Assert.Equal(new[] { "Ali", "Sara" }, rows.Select(s => s.name.TrimEnd()));
            Assert.Equal("Karimi", rows[0].lname.TrimEnd());
            Assert.Equal("Reza", rows[0].father.TrimEnd());
            Assert.Equal(18, rows[0].d1);
            Assert.Null(rows[0].d2);
            Assert.Equal(17m, rows[0].average);
        }

        [Fact]
        public void EditingAGradeUpdatesThatRowOnly()
        {
            Save(new student { name = "Ali", d1 = 18, average = 17 }, new student { name = "Sara", d1 = 20 });
            var db = Open();
            db.GetTable<student>().First(s => s.id == 1).d3 = 15;
            // First loads and tracks only row 1, so exactly one update is pending.
            Assert.Single(db.GetChangeSet().Updates);
            db.SubmitChanges();

            Assert.Equal(new int?[] { 15, null }, Open().GetTable<student>().OrderBy(s => s.id).Select(s => s.d3));
        }

        [Fact]
        public void RemovingDeletesOneStudent()
        {
            Save(new student { name = "Ali" }, new student { name = "Sara" }, new student { name = "Nima" });
            var db = Open();
            // Single loads row 2 into this context so DeleteOnSubmit can track it; the deletion
            // leaves a gap, ids 1 and 3.
            db.GetTable<student>().DeleteOnSubmit(db.GetTable<student>().Single(s => s.id == 2));
            db.SubmitChanges();

            Assert.Equal(new[] { 1m, 3m }, Open().GetTable<student>().OrderBy(s => s.id).Select(s => s.id));
        }
    }
}
