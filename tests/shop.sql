-- The test database: run as the PostgreSQL superuser with psql; the tests log in as doc/doc.
DROP DATABASE IF EXISTS shop WITH (FORCE);
DROP ROLE IF EXISTS clerk;
DROP ROLE IF EXISTS staff;
DROP ROLE IF EXISTS doc;
CREATE ROLE doc LOGIN PASSWORD 'doc';
CREATE ROLE staff NOLOGIN;
CREATE ROLE clerk LOGIN PASSWORD 'clerk' IN ROLE staff;
CREATE DATABASE shop OWNER doc;
\connect shop
SET ROLE doc;
CREATE TABLE customers (
  id integer GENERATED ALWAYS AS IDENTITY PRIMARY KEY,
  name varchar(80) NOT NULL,
  country char(2) DEFAULT 'DE'
);
COMMENT ON TABLE customers IS 'People who order';
COMMENT ON COLUMN customers.name IS 'Full name of the customer';
CREATE TABLE orders (
  order_no serial PRIMARY KEY,
  customer_id integer NOT NULL REFERENCES customers (id),
  amount numeric(10,2),
  note text
);
CREATE VIEW order_list AS
  SELECT o.order_no, c.name, o.amount FROM orders o JOIN customers c ON c.id = o.customer_id;
COMMENT ON VIEW order_list IS 'Orders with their customer';
CREATE PROCEDURE add_customer(p_name varchar, p_country char(2))
  LANGUAGE sql AS $$ INSERT INTO customers (name, country) VALUES (p_name, p_country) $$;
CREATE FUNCTION order_total(p_customer integer) RETURNS numeric
  LANGUAGE sql AS $$ SELECT coalesce(sum(amount), 0) FROM orders WHERE customer_id = p_customer $$;
GRANT CONNECT ON DATABASE shop TO clerk;
