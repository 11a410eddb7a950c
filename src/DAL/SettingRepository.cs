/*
 * Keeps the site settings in the single Setting row with key 1, using one context per repository
 * instance. Add_Update takes every value from a submitted model but keeps the popup image and
 * banner video link, which only their own upload and delete methods change. Any exception,
 * including one thrown when that row does not exist, is turned into false or an empty string.
 */
using DrasaVex.Models;
using DrasaVex.ExtensionMethods;
using System;
using System.Web;
using System.Data.Entity;

namespace DrasaVex.DAL
{
    public class SettingRepository : IDisposable
    {
        ALVETRAContext context;

        public SettingRepository()
        {
            context = new ALVETRAContext();
        }

        public bool Add_Update(Setting model)
        {
            bool result = false;
            try
            {  
                       // Assumes the settings row has key 1. Without it, the next line throws and
                       // the catch returns false.
                       Setting setting = context.Settings.Find(1);
                       string imagename = setting.Imagename;
                       string videobannerlink = setting.Videobannerlink;
                       // SetValues copies each matching property of model onto the tracked row.
                       // The two media values saved above are put back next, so this form never
                       // clears them.
                       context.Entry(setting).CurrentValues.SetValues(model);

                       setting.Imagename = imagename;
                       setting.Videobannerlink = videobannerlink;

                       int updated = context.SaveChanges();
                       result = updated == 0 ? false : true; 
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public Setting GetSetting()
        {
            return context.Settings.Find(1);
        }

        /// <summary>
        /// It returns the stored image name, or an empty string if the row is missing or saving
        /// fails.
        /// </summary>
        public string Popupbanner_Upload(string imagename)
        {
           string imgname = string.Empty;
            try
            {
                Setting setting = context.Settings.Find(1);
                setting.Imagename = imagename;
                context.SaveChanges();
                imgname = imagename;
            }
            catch (Exception)
            {
                imgname = string.Empty;
            }
            return imgname;
        }

        public bool Bannervideo_Upload(string bannervideolink)
        {
            bool result = false;
            try
            {
                Setting setting = context.Settings.Find(1);
                setting.Videobannerlink = bannervideolink;
                int updated = context.SaveChanges();
                result = updated == 0 ? false : true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public bool Bannervideo_Delete()
        { 
            bool result = false;
            try
            {
                Setting setting = context.Settings.Find(1);
                // Clearing the link to an empty string, not null, is how a removed banner video is
                // recorded.
                setting.Videobannerlink = string.Empty;
                int updated = context.SaveChanges();
                result = updated == 0 ? false : true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;  
        }
       
        #region IDisposable Support
        public void Dispose()
        {
            context.Dispose();
        }
        #endregion
    }
}
