/*
 * Entity Framework 6 context for the site's database, with one DbSet per stored model type.
 * Building it turns off proxies and lazy loading, so entities are plain model objects. It also
 * registers EBTDBInitializer, which creates and seeds the database when none exists.
 * OnModelCreating drops the conventions that add foreign-key indexes and cascade deletes before
 * the model is built. BannerRepository and ContactRepository each create one instance and dispose
 * of it in their own Dispose.
 */
using DrasaVex.Models;
using System.Collections.Generic;
using System.Web;

namespace DrasaVex.DAL
{
    public class ALVETRAContext : System.Data.Entity.DbContext
    {
        /// <summary>
        /// Entity Framework treats this string as a connection string name if the config file has
        /// one by that name, and otherwise as the database name.
        /// </summary>
        public ALVETRAContext(): base("ALVETRAContext")
        {
            // With proxies off, changes to loaded entities are found by comparing snapshots at
            // SaveChanges, not by proxy change tracking.
            this.Configuration.ProxyCreationEnabled = false;
            // Navigation properties are never loaded when they are read; they hold only related
            // rows that Include or earlier queries already brought into this context.
            this.Configuration.LazyLoadingEnabled = false;
            // Set here so it is in place before the first query. CreateDatabaseIfNotExists runs
            // Seed only when it had to create the database.
            System.Data.Entity.Database.SetInitializer(new EBTDBInitializer());
        }

        protected override void OnModelCreating(System.Data.Entity.DbModelBuilder modelBuilder)
        {
            // Without this convention, no index is generated on foreign key columns when the
            // database is created.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.ForeignKeyIndexConvention>();
            // With both cascade-delete conventions removed, foreign keys are created without
            // cascading deletes. Deleting a row that required relationships still reference then
            // fails at SaveChanges unless its dependents are removed first.
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.OneToManyCascadeDeleteConvention>();
            modelBuilder.Conventions.Remove<System.Data.Entity.ModelConfiguration.Conventions.ManyToManyCascadeDeleteConvention>();
        }

        /// <summary>
        /// Set names don't always match their entity types: Banners holds BannerImage and Partners
        /// holds PartnerImage.
        /// </summary>
        public System.Data.Entity.DbSet<DrasaVex.Models.Mail> Mails { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Whyus> Whyuses { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Setting> Settings { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.User> Users { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Aboutus> Aboutuses { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.AboutusImage> Aboutusimages { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Contact> Contacts { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Message> Messages { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Personel> Personels { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.ServiceCategory> Servicecategories { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.ProjectCategory> Projectcategories { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Service> Services { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Ikon> Ikons { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.ServiceImage> Serviceimages { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.BannerImage> Banners { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.PartnerImage> Partners { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Project> Projects { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.ProjectImage> Projectimages { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.ProjectDetail> Projectdetails { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Review> Reviews { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Substructure> Substructures { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Certificate> Certificates { get; set;}
        public System.Data.Entity.DbSet<DrasaVex.Models.ProductionCategory> Productioncategories { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.Production> Productions { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.ProductionImage> Productionimages { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.WorkPosition> Workpositions { get; set; }
        public System.Data.Entity.DbSet<DrasaVex.Models.JobRequest> Jobrequests { get; set; }

    }

}
