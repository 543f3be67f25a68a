/*
 * Main runs the schema script only for a missing file, queues one insert per input line, with
 * Grade turning grade fields into nullable ints, and submits them all before reading rows back by
 * id.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;

namespace zenmevik
{
    /// <summary>
    /// Saves the students read from standard input, one a line as
    /// name,lname,father,d1,d2,d3,d4,d5,d6,average, then prints every row of dbo.student.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // This is taken before any command runs, so the script runs only when the file is
            // absent at start.
            bool isNew = !File.Exists(args[0]);
            DataContext db = new DataContext(new SqlServerStandIn(args[0]));
            if (isNew)
            {
                db.ExecuteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "student.sql")));
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Empty fields become null, so in "Ali,,Reza,..." lname is null; a line with fewer
                // than ten fields throws IndexOutOfRangeException.
                string[] f = line.Split(',').Select(v => v == "" ? null : v).ToArray();
                db.GetTable<student>().InsertOnSubmit(new student
                {
                    name = f[0], lname = f[1], father = f[2],
                    d1 = Grade(f[3]), d2 = Grade(f[4]), d3 = Grade(f[5]), d4 = Grade(f[6]), d5 = Grade(f[7]), d6 = Grade(f[8]),
                    average = f[9] == null ? (decimal?)null : decimal.Parse(f[9])
                });
            }
            // Inserts are sent only here, after input ends, so a parse error on any line saves
            // none of them.
            db.SubmitChanges();
            foreach (student s in db.GetTable<student>().OrderBy(s => s.id))
            {
                Console.WriteLine(string.Join(" ", s.id, s.name, s.lname, s.father, s.d1, s.d2, s.d3, s.d4, s.d5, s.d6, s.average));
            }
        }

        private static int? Grade(string value)
        {
            return value == null ? (int?)null : int.Parse(value);
        }
    }
}
