/*
 * Reads display content from an Entity Framework context and returns it as materialized lists or
 * single records, without writing anything back. One context is created per repository instance,
 * every query method runs against it, and Dispose releases it, so calls only work between
 * construction and Dispose. Most methods wrap their query in a catch-all and return an empty list,
 * a new blank object, an empty string or 80 in place of any exception, so callers cannot tell a
 * failed query from missing data. Single-record getters look their row up by key 1.
 */
using DrasaVex.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace DrasaVex.DAL
{
    public class FrontEndRepository : IDisposable
    {
        /// <summary>
        /// Shared by every query method for the lifetime of this repository, so any entities loaded
        /// here stay tracked by the same context until Dispose.
        /// </summary>
        private ALVETRAContext db;
        public FrontEndRepository()
        {
            db = new ALVETRAContext();
        }

        public  List<ServiceCategory> Get_Servicecategories()
        {
            List<ServiceCategory> result;
            try
            {
                // Ascending sort on Order and ToList run the query immediately, so any database
                // error surfaces inside this try rather than later in the caller.
                result = db.Servicecategories.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                // Any exception, including a connection failure, becomes an empty list; the same
                // pattern repeats in the list getters below.
                result = new List<ServiceCategory>();
            }
            return result;
        }

        public  List<ProjectCategory> Get_Projectcategories()
        {
            List<ProjectCategory> result;
            try
            {
                result = db.Projectcategories.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<ProjectCategory>();
            }
            return result;
        }

        public  List<ProductionCategory> Get_Productioncategories()
        {
            List<ProductionCategory> result;
            try
            {
                result = db.Productioncategories.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<ProductionCategory>();
            }
            return result;
        }
        public  Setting Get_Settings()
        {
            Setting result;
            try
            {
                // Find looks up primary key 1 and returns null when no such row exists, so a null
                // result and a blank Setting mean different things to the caller.
                result = db.Settings.Find(1);
            }
            catch (Exception)
            {
                // Only an exception leads here; the returned Setting has default property values
                // and is not attached to the context.
                result = new Setting();
            }
            return result;
        }
        public  List<Whyus> Get_Whyuses()
        {
            List<Whyus> result;
            try
            {
                result = db.Whyuses.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Whyus>();
            }
            return result;
        }
        public List<Review> Get_Reviews()
        {
            List<Review> result;
            try
            {
                result = db.Reviews.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Review>();
            }
            return result;
        }

        public List<Substructure> Get_Substructures()
        {
            List<Substructure> result;
            try
            {
                result = db.Substructures.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Substructure>();
            }
            return result;
        }
        public List<Certificate> Get_Certificates()
        {
            List<Certificate> result;
            try
            {
                result = db.Certificates.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Certificate>();
            }
            return result;
        }
        public  Aboutus Get_Aboutus()
        {
            Aboutus result;
            try
            {
                // Same key-1 lookup as Get_Settings, with null when the row is absent and a blank
                // object only on exception.
                result = db.Aboutuses.Find(1);
            }
            catch (Exception)
            {
                result = new Aboutus();
            }
            return result;
        }
        public  List<AboutusImage> Get_Aboutusimages()
        {
            List<AboutusImage> result;
            try
            {
                // No OrderBy here, so rows come back in whatever order the database returns them.
                result = db.Aboutusimages.ToList();
            }
            catch (Exception)
            {
                result = new List<AboutusImage>();
            }
            return result;
        }

        public List<BannerImage> Get_Banners()
        {
            List<BannerImage> result;
            try
            {
                result = db.Banners.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<BannerImage>();
            }
            return result;
        }

        public List<PartnerImage> Get_Partners()
        {
            List<PartnerImage> result;
            try
            {
                // Unordered like Get_Aboutusimages, unlike most other list getters which sort by
                // Order.
                result = db.Partners.ToList();
            }
            catch (Exception)
            {
                result = new List<PartnerImage>();
            }
            return result;
        }
        public string Get_Aboutusshortdesc()
        {
            string result = string.Empty;
            try
            {
                // FirstOrDefault takes whichever row comes first without any key or sort; with no
                // rows it yields null, the property access throws NullReferenceException, and the
                // catch turns that into an empty string.
                result =  db.Aboutuses.FirstOrDefault().Shortcontent;
            }
            catch (Exception)
            {
                result = string.Empty;
            }
            return result;
        }
        public Contact Get_Contact()
        {
            Contact result;
            try
            {
                // Key-1 lookup; returns null for a missing row, a new Contact only when the query
                // throws.
                result = db.Contacts.Find(1);
            }
            catch (Exception)
            {
                result = new Contact();
            }
            return result;
        }

        public List<Personel> Get_Personels()
        {
            List<Personel> result;
            try
            {
                result =  db.Personels.OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Personel>();
            }
            return result;
        }

        public List<Service> Get_All_Services()
        {
            List<Service> result;
            try
            {
                // Include eager-loads the named navigation property in the same query, so each
                // Service arrives with its category already filled in; the two methods below do
                // the same for productions and projects.
                result = db.Services.Include("Servicecategory").OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Service>();
            }
            return result;
        }

        public List<Production> Get_All_Productions()
        {
            List<Production> result;
            try
            {
                result = db.Productions.Include("Productioncategory").OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Production>();
            }
            return result;
        }

        public List<Project> Get_All_Projects()
        {
            List<Project> result;
            try
            {
                result = db.Projects.Include("Projectcategory").OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Project>();
            }
            return result;
        }


        /// <summary>
        /// Filters on the foreign key and sorts by Order; an id with no matches yields an empty
        /// list, not an exception.
        /// </summary>
        public List<Service> Get_Services_With_Categoryid(int servicecategoryid)
        {
            List<Service> result;
            try
            {
                result = db.Services.Where(x => x.Servicecategoryid == servicecategoryid).OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Service>();
            }
            return result;
        }


        public List<Production> Get_Productions_With_Categoryid(int productioncategoryid)
        {
            List<Production> result;
            try
            {
                result = db.Productions.Where(x => x.Productioncategoryid == productioncategoryid).OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Production>();
            }
            return result;
        }

        /// <summary>
        /// Returns the id of the first category whose Seourl equals the argument.
        /// </summary>
        public int Get_Servicecategoryid_WithName(string seourl)
        {
            int result = 80;
            try
            {
                // With no match FirstOrDefault returns null and reading Servicecategoryid throws,
                // so the catch below supplies 80; a null seourl simply matches nothing and ends
                // the same way.
                result = db.Servicecategories.Where(x => x.Seourl == seourl).FirstOrDefault().Servicecategoryid;
            }
            catch (Exception)
            {
                // The same value 80 is used for a missing match and for a database error; the
                // production and project versions behave identically.
                result = 80;
            }
            return result;
        }

        public int Get_Productioncategoryid_WithName(string seourl)
        {
            int result = 80;
            try
            {
                // Same lookup as Get_Servicecategoryid_WithName: a missing seourl throws on the
                // null result and falls back to 80.
                result = db.Productioncategories.Where(x => x.Seourl == seourl).FirstOrDefault().Productioncategoryid;
            }
            catch (Exception)
            {
                result = 80;
            }
            return result;
        }

        public Service Get_Service_With_Name(string seourl)
        {
            Service result;
            try
            {
                // No match returns null here, because nothing dereferences the result inside the
                // try.
                result = db.Services.Where(x => x.Seourl == seourl).FirstOrDefault();
            }
            catch (Exception)
            {
                // A blank Service comes back only when the query itself throws, so callers must
                // handle both null and an empty object.
                result = new Service();
            }
            return result;
        }
        public Production Get_Production_With_Name(string seourl)
        {
            Production result;
            try
            {
                result = db.Productions.Where(x => x.Seourl == seourl).FirstOrDefault();
            }
            catch (Exception)
            {
                result = new Production();
            }
            return result;
        }

        public Project Get_Project_With_Name(string seourl)
        {
            Project result;
            try
            {
                // Both related collections are eager-loaded in one query; a missing seourl returns
                // null, while an exception returns a new Project with those collections unloaded.
                result = db.Projects.Include("Images").Include("Projectdetails").Where(x => x.Seourl == seourl).FirstOrDefault();
            }
            catch (Exception)
            {
                result = new Project();
            }
            return result;
        }
        /// <summary>
        /// Runs the same query as Get_Services_With_Categoryid, so either method gives the same
        /// result for the same id.
        /// </summary>
        public List<Service> Get_Services_With_Servicecategoryid(int servicecategoryid)
        {
            List<Service> result;
            try
            {
                result = db.Services.Where(x => x.Servicecategoryid == servicecategoryid).OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Service>();
            }
            return result;
        }

        /// <summary>
        /// Runs the same query as Get_Productions_With_Categoryid.
        /// </summary>
        public List<Production> Get_Productions_With_Productioncategoryid(int productioncategoryid)
        {
            List<Production> result;
            try
            {
                result = db.Productions.Where(x => x.Productioncategoryid == productioncategoryid).OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Production>();
            }
            return result;
        }

        /// <summary>
        /// Unlike Get_All_Projects, this query has no Include, so each Project's category
        /// navigation is not loaded here.
        /// </summary>
        public List<Project> Get_Projects_With_Categoryid(int projectcategoryid)
        {
            List<Project> result;
            try
            {
                result = db.Projects.Where(x => x.Projectcategoryid == projectcategoryid).OrderBy(x => x.Order).ToList();
            }
            catch (Exception)
            {
                result = new List<Project>();
            }
            return result;
        }

        public List<WorkPosition> Get_Workpositions()
        {
            // Returns only rows whose Active flag is true, sorted by Order; there is no catch, so
            // a database error reaches the caller as an exception.
            return db.Workpositions.Where(x => x.Active == true).OrderBy(x => x.Order).ToList();
        }
        public int Get_Projectcategoryid_WithName(string seourl)
        {
            int result = 80;
            try
            {
                // Same fallback as the other seourl lookups: no match throws on the null result
                // and the catch returns 80.
                result = db.Projectcategories.Where(x => x.Seourl == seourl).FirstOrDefault().Projectcategoryid;
            }
            catch (Exception)
            {
                result = 80;
            }
            return result;
        }
        public string Get_Color()

        {
            // Nothing catches here, so if row 1 is missing the Color access throws
            // NullReferenceException to the caller, unlike Get_Settings.
            return db.Settings.Find(1).Color;
        }


        public void Dispose()
        {
            // Releases the shared context; any query method called afterwards fails inside the
            // context and, for most methods, falls back to its empty default.
            db.Dispose();
        }
    }
}
