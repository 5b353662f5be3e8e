-- StokDB veritabanının şeması (SQL Server). StokDB veritabanında bir kez çalıştırın.
CREATE TABLE Kategoriler (
    KategoriID    INT IDENTITY(1,1) PRIMARY KEY,
    KategoriAdi   NVARCHAR(100) NOT NULL
);

CREATE TABLE Urunler (
    UrunID        INT IDENTITY(1,1) PRIMARY KEY,
    UrunAdi       NVARCHAR(200) NOT NULL,
    Barkod        NVARCHAR(50) NULL UNIQUE,
    Fiyat         DECIMAL(18,2) NOT NULL,
    StokMiktari   INT NOT NULL,
    KategoriID    INT NOT NULL REFERENCES Kategoriler(KategoriID),
    EklenmeTarihi DATETIME NOT NULL DEFAULT GETDATE()
);

-- Kategori ekleyen bir ekran yok: ürün eklenebilmesi için birkaç kategori
INSERT INTO Kategoriler (KategoriAdi) VALUES
    (N'Elektronik'), (N'Gıda'), (N'Giyim'), (N'Kırtasiye'), (N'Temizlik');
