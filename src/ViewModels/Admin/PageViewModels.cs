/*
 * Models for the admin pages. Each adds to BaseViewModel's User either the single record or the
 * lists that one page works with. The service, production and project list pages also carry the
 * matching category list, and the single-item models carry lookup lists beside the item. Every
 * property starts null until a caller sets it.
 */
using DrasaVex.Models;
using System.Collections.Generic;

namespace DrasaVex.ViewModels.Admin
{
    public class MailViewModel : BaseViewModel
    {
        public Mail Mail { get; set; }
    }

    public class AboutusViewModel : BaseViewModel
    {
        public Aboutus Aboutus { get; set; }
    }

    public class ContactViewModel : BaseViewModel
    {
        public Contact Contact { get; set; }
    }

    public class MessageViewModel : BaseViewModel
    {
        public List<Message> Messages { get; set; }
    }

    public class BannerViewModel : BaseViewModel
    {
        public List<BannerImage> Banners { get; set; }
    }

    public class PartnerViewModel : BaseViewModel
    {
        public List<PartnerImage> Partners { get; set; }
    }

    public class ReviewViewModel : BaseViewModel
    {
        public List<Review> Reviews { get; set; }
    }

    public class SubstructureViewModel : BaseViewModel
    {
        public List<Substructure> Substructures { get; set; }
    }

    public class CertificateViewModel : BaseViewModel
    {
        public List<Certificate> Certificates { get; set; }
    }

    public class ServiceCategoryViewModel : BaseViewModel
    {
        public List<ServiceCategory> Servicecategories { get; set; }
    }

    /// <summary>
    /// The two lists are independent; nothing here ties a Service to its category.
    /// </summary>
    public class ServicesViewModel : BaseViewModel
    {
        public List<ServiceCategory> Servicecategories { get; set; }
        public List<Service> Services { get; set; }
    }

    public class ProductionCategoryViewModel : BaseViewModel
    {
        public List<ProductionCategory> Productioncategories { get; set; }
    }

    public class ProductionsViewModel : BaseViewModel
    {
        public List<ProductionCategory> Productioncategories { get; set; }
        public List<Production> Productions { get; set; }
    }

    /// <summary>
    /// Holds one Production together with every production category and every Ikon, so a single
    /// object carries both the record and the choices offered beside it.
    /// </summary>
    public class ProductionViewModel : BaseViewModel
    {
        public List<ProductionCategory> Productioncategories { get; set; }
        public Production Production { get; set; }
        public List<Ikon> Ikons { get; set; }
    }

    public class ProjectCategoryViewModel : BaseViewModel
    {
        public List<ProjectCategory> Projectcategories { get; set; }
    }

    public class ProjectsViewModel : BaseViewModel
    {
        public List<Project> Projects { get; set; }
        public List<ProjectCategory> Projectcategories { get; set; }
    }

    /// <summary>
    /// Same shape as ProductionViewModel, but for a Project, with Service entries in place of
    /// icons.
    /// </summary>
    public class ProjectViewModel : BaseViewModel
    {
        public List<ProjectCategory> Projectcategories { get; set; }
        public Project Project { get; set; }
        public List<Service> Services { get; set; }
    }

    public class WorkPositionViewModel : BaseViewModel
    {
        public List<WorkPosition> Workpositions { get; set; }
    }

    public class JobRequestsViewModel : BaseViewModel
    {
        public List<JobRequest> Jobrequests { get; set; }
    }
}
