create table goodsDetails (name text, brand text, unit text, spec text, barcode text, price real);
