/*
 * Fills a newly created database with one row each of mail, contact, about-us and settings, plus
 * an admin user and four icon names. Because it derives from CreateDatabaseIfNotExists, Seed runs
 * only when ALVETRAContext finds no database, and an existing database is left untouched.
 */
using System.Data.Entity;
using System.Web;
using DrasaVex.Models;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.DAL
{
    public class EBTDBInitializer : System.Data.Entity.CreateDatabaseIfNotExists<ALVETRAContext>
    {
        protected override void Seed(ALVETRAContext context)
        {
            Mail mail =  new Mail
            {
                Emailid = 1, EMail = "info@ornekyapi.example", Password = "<MAIL_PASSWORD>", Smtpaddress = "smtp.gmail.com", Smtpport = 25, Popaddress = "pop.gmail.com",Popport=995,Ssl=true              
            };
            // This is the first contact row in a fresh table. ContactRepository reads and
            // overwrites only the contact with key 1.
            Contact c = new Contact
            {
                Contactid = 1, Companyname = "Örnek Yapı ve Konut", Address = "Örnek Sk. 1/A Merkez/Örnekşehir", Tel = "+90 000 000 00 00", Email = "info@ornekyapi.example", Facebook = "/", Twitter="/", Instagram="/", Googleplus="/", Workhours="Pazartesi-Pazar",Lat="0", Long="0", Title="XXXX", Keyword="XXXXX", Desc="XXXXXX"
            };
			
			Aboutus a1 = new Aboutus
            {
                Aboutusid=1,Shortcontent="XXXX",Imagename="175PXFirmaLogo No Slogan.png",Content="ÖRNEK YAPI VE KONUT", Header="Başlık", Title="Başlık - sayfa", Keyword="", Desc=""
            };
            Setting s = new Setting { Settingid = 1, Popupactive = false, Popupdelay = 0,Imagename="XXXX",Showtextonbanner=true,Color="transparent"};
            // The admin password is read from the Adminpassword app setting at seed time. If that
            // key is absent, AppSettings returns null and the user is saved with a null password.
            User us = new User { Name = "", Surname = "",Username="admin",Password=System.Configuration.ConfigurationManager.AppSettings["Adminpassword"],Active=true };


            Ikon i = new Ikon { Name="fa fa-wordpress" };
            Ikon i2 = new Ikon { Name = "fa fa-b2b" };
            Ikon i3 = new Ikon { Name = "fa fa-bank" };
            Ikon i4 = new Ikon { Name = "fa fa-calendar" };

            context.Mails.Add(mail);
            context.Ikons.Add(i);
            context.Ikons.Add(i2);
            context.Ikons.Add(i3);
            context.Ikons.Add(i4);
            context.Users.Add(us);
            context.Settings.Add(s);
            context.Aboutuses.Add(a1);
            context.Contacts.Add(c);

            // A single SaveChanges inserts all seeded rows in one transaction, so a failure leaves
            // none of them saved.
            context.SaveChanges();

            base.Seed(context);
        }
    }
}
