/*
 * Drives CRUD directly against a live database and checks both its status codes and the rows it
 * reads back. Names come from unique, so tests don't collide with each other or with rows left
 * from earlier runs. The helpers person and worker build the users each test needs. Most tests
 * write through one call and read back through another, so they also pin down how the queries
 * relate.
 */
using System;
using System.Linq;
using MvcApplication2.Models;
using Xunit;

namespace MvcApplication2.Tests
{
    // Each job of the site through CRUD against the schema in src/schema.sql; every test makes its own people.
    public class CrudTests
    {
        /// <summary>
        /// Format "N" gives 32 hex digits without hyphens, so unique("w") is "w" followed by 12 hex
        /// digits, 13 characters in all.
        /// </summary>
        private static string unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>
        /// The name serves as both display name and user name, and the password is "pass", which
        /// change_password_needs_the_current_one relies on.
        /// </summary>
        private static int person(string name)
        {
            Assert.Equal(1, CRUD.signup(name, name, "12345-1234567-1", "30", "0300-1234567", 'M', "pass"));
            return CRUD.getuserid_name(name);
        }

        /// <summary>
        /// Only BecomeWorker is asserted; the skill becomes the occupation that getworkers_skill
        /// and getfav report as details.
        /// </summary>
        private static int worker(string name, string skill)
        {
            int id = person(name);
            Assert.Equal(1, CRUD.BecomeWorker(id));
            CRUD.addocupation(id, skill);
            return id;
        }

        [Fact]
        public void signup_refuses_a_taken_user_name()
        {
            string uname = unique("u");
            Assert.Equal(1, CRUD.signup("Ali", uname, "1", "20", "1", 'M', "pw"));
            // Every field except the user name differs, and signup still refuses, so user names
            // alone must be unique.
            Assert.Equal(0, CRUD.signup("Other", uname, "2", "21", "2", 'F', "pw2"));
        }

        [Fact]
        public void signin_checks_the_password_and_finds_name_and_id()
        {
            string uname = unique("u");
            CRUD.signup("Sara Khan", uname, "1", "25", "1", 'F', "secret");
            Assert.Equal(1, CRUD.signin(uname, "secret"));
            Assert.Equal(0, CRUD.signin(uname, "wrong"));
            Assert.Equal("Sara Khan", CRUD.getname(uname, "secret"));
            Assert.True(CRUD.getuserid_name(uname) > 0);
        }

        [Fact]
        public void change_password_needs_the_current_one()
        {
            string uname = unique("u");
            person(uname);
            // The failed attempt must leave the password unchanged, which the next line proves by
            // changing it with "pass".
            Assert.Equal(0, CRUD.change_password(uname, "wrong", "new"));
            Assert.Equal(1, CRUD.change_password(uname, "pass", "new"));
            Assert.Equal(1, CRUD.signin(uname, "new"));
            Assert.Equal(0, CRUD.signin(uname, "pass"));
        }

        [Fact]
        public void become_worker_once_and_list_occupations()
        {
            int id = person(unique("w"));
            Assert.Equal(1, CRUD.BecomeWorker(id));
            // A second BecomeWorker answers 0, which WorkerController.Become shows as "already".
            Assert.Equal(0, CRUD.BecomeWorker(id));
            Assert.Equal(1, CRUD.addocupation(id, "Plumber"));
            CRUD.addocupation(id, "Painter");
            // The comparison is ordered, so getskills must return occupations in the order they
            // were added.
            Assert.Equal(new[] { "Plumber", "Painter" }, CRUD.getskills(id).Select(s => s.details));
        }

        [Fact]
        public void description_shows_on_the_profile()
        {
            string name = unique("w");
            int id = worker(name, "Electrician");
            Assert.Equal(1, CRUD.adddetail(id, "Ten years of wiring"));
            // With no ratings yet, prof_worker gives exactly one row.
            worker_profile p = CRUD.prof_worker(id).Single();
            Assert.Equal(name, p.name);
            Assert.Equal("Ten years of wiring", p.details);
        }

        [Fact]
        public void workers_are_found_all_or_by_skill()
        {
            string skill = unique("s");
            int a = worker(unique("w"), skill);
            int b = worker(unique("w"), "Carpenter");
            var all = CRUD.getworkers_skill(null).Select(w => w.id).ToList();
            Assert.Contains(a, all);
            Assert.Contains(b, all);
            // The unique skill matches exactly one worker, and details carries that skill.
            worker found = CRUD.getworkers_skill(skill).Single();
            Assert.Equal(a, found.id);
            Assert.Equal(skill, found.details);
        }

        [Fact]
        public void hiring_shows_for_the_customer_and_among_the_workers_open_jobs()
        {
            string name = unique("w");
            int w = worker(name, "Cook");
            int c = person(unique("c"));
            Assert.Contains(name, CRUD.getworkers().Select(x => x.name));
            Assert.Equal(w, CRUD.getworkerid_name(name));
            // A new hiring starts Pending on both sides, and the deadline text comes back
            // unchanged in jobs.deadLine.
            CRUD.hire_worker(CRUD.getworkerid_name(name), c, "2027-01-31", "Dinner for ten");
            hirings h = CRUD.gethirings(c).Single();
            Assert.Equal(w, h.workerId);
            Assert.Equal("Dinner for ten", h.details);
            Assert.Equal("Pending", h.statuscus);
            Assert.Equal("Pending", h.statuswork);
            jobs j = CRUD.getjobs(w).Single();
            Assert.Equal(h.hireId, j.hireId);
            Assert.Equal("2027-01-31", j.deadLine);
        }

        [Fact]
        public void worker_asks_for_completion_and_customer_confirms_it()
        {
            int w = worker(unique("w"), "Driver");
            int c = person(unique("c"));
            CRUD.hire_worker(w, c, "2027-02-01", "Airport");
            int hire = CRUD.gethirings(c).Single().hireId;
            // The worker's request alone already shows Completed on the job and in statuscus.
            CRUD.requestcompleteorder(hire);
            Assert.Equal("Completed", CRUD.getjobs(w).Single().status);
            Assert.Equal("Completed", CRUD.gethirings(c).Single().statuscus);
            // Only the customer's confirmation removes the job from getjobs and sets statuswork to
            // Completed.
            CRUD.ordercompleted(hire);
            Assert.Empty(CRUD.getjobs(w));
            Assert.Equal("Completed", CRUD.gethirings(c).Single().statuswork);
        }

        [Fact]
        public void rating_sets_the_average_on_profile_and_workers()
        {
            string skill = unique("s");
            int w = worker(unique("w"), skill);
            string first = unique("c"), second = unique("c");
            int c1 = person(first), c2 = person(second);
            CRUD.hire_worker(w, c1, "2027-03-01", "Garden");
            int hire = CRUD.gethirings(c1).Single().hireId;
            Assert.Equal(w, CRUD.getworkerid_order(hire));
            CRUD.ratings(CRUD.getworkerid_order(hire), c1, 5, "Great work");
            // This customer has no hiring, yet the rating counts, because ratings takes the worker
            // id directly.
            CRUD.ratings(w, c2, 2, "Late");
            var profile = CRUD.prof_worker(w);
            // The ratings 5 and 2 average 3.5, and 4 is expected, so the average read back is
            // rounded up, not truncated; every row carries it.
            Assert.All(profile, p => Assert.Equal(4, p.ratings));
            var feedback = profile.Select(p => p.cus_name + ":" + p.feedback).ToList();
            // prof_worker returns one row per rating, each repeating the worker's fields beside
            // one customer's feedback.
            Assert.Equal(2, feedback.Count);
            Assert.Contains(first + ":Great work", feedback);
            Assert.Contains(second + ":Late", feedback);
            Assert.Equal(4, CRUD.getworkers_skill(skill).Single().ratings);
        }

        [Fact]
        public void favourite_is_added_once_and_listed()
        {
            string name = unique("w");
            int w = worker(name, "Tailor");
            int c = person(unique("c"));
            Assert.Equal(1, CRUD.addfav(c, w));
            // A repeated favourite answers 0 and adds no row, as the Single below confirms.
            Assert.Equal(0, CRUD.addfav(c, w));
            fav f = CRUD.getfav(c).Single();
            Assert.Equal(name, f.name);
            Assert.Equal("Tailor", f.details);
        }

        [Fact]
        public void worker_is_reported()
        {
            int w = worker(unique("w"), "Mason");
            Assert.Equal(1, CRUD.report_worker(w, person(unique("c")), "Never came"));
        }
    }
}
