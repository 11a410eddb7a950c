namespace DrasaVex.Migrations
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager resourceManager = new ResourceManager(typeof(InitialCreate));
        
        public override void Down()
        {
            DropForeignKey("dbo.FirmaDosyaListesis", "FirmaID", "dbo.FirmaBilgileris");
            DropForeignKey("dbo.GiderKartlaris", "FirmaID", "dbo.FirmaBilgileris");
            DropForeignKey("dbo.GiderKartlaris", "KimlikID", "dbo.KimlikKartlaris");
            DropForeignKey("dbo.HakedisKartlaris", "FirmaID", "dbo.FirmaBilgileris");
            DropForeignKey("dbo.FirmaYetkilileris", "FirmaID", "dbo.FirmaBilgileris");
            DropForeignKey("dbo.FirmaYetkilileris", "IletisimID", "dbo.IletisimBilgileris");
            DropForeignKey("dbo.FirmaYetkilileris", "KimlikID", "dbo.KimlikKartlaris");
            DropForeignKey("dbo.ProjeKartlaris", "FirmaID", "dbo.FirmaBilgileris");
            DropForeignKey("dbo.ProjeKartlaris", "YetkiliID", "dbo.FirmaYetkilileris");
            DropTable("dbo.GelirKartlaris");
            DropTable("dbo.StokKartlaris");
            DropTable("dbo.PersonelKartlaris");
            DropTable("dbo.PersonelGiderKartlaris");
            DropTable("dbo.GunlukPuantajlars");
            DropTable("dbo.MakineKiralamaKartlaris");
            DropTable("dbo.StokListeleris");
            DropTable("dbo.FaturaListeleris");
            DropTable("dbo.FirmaDosyaListesis");
            DropTable("dbo.GiderKartlaris");
            DropTable("dbo.KimlikKartlaris");
            DropTable("dbo.HakedisKartlaris");
            DropTable("dbo.FirmaYetkilileris");
            DropTable("dbo.IletisimBilgileris");
            DropTable("dbo.ProjeKartlaris");
            DropTable("dbo.FirmaBilgileris");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202603282236010_InitialCreate"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return resourceManager.GetString("Target"); }
        }
    }
}
